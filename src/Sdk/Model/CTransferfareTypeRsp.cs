/*
 * Key of a transfer-fare entry: the exchange type, at most four characters when marshaled, and the
 * fare subtype.
 */
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct CTransferfareTypeRsp
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]            //交易证券类型
		public string ExchangeType;

        public char FareSubType;                                      //融资融资标识:1-融资 2-融券
    }
}
