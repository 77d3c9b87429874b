/*
 * Financing interest and short-selling fee for one exchange type and fare subtype, plus a row
 * count. FareSubType uses the same codes as CTransferfareTypeRsp.
 */
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct COblelinTransferfareRsp
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]        //交易证券类型
		public string ExchangeType;

        public char FareSubType;                                  //融资融资标识:1-融资 2-融券
		
		public double TransferFare1;                              //融资息费
		
		public double TransferFare2;                              //融券费
        
        public int RowCount;                                       //检索记录数
    }
}
