/*
 * Has the same two inline 5-character fields as CAssureCodeRsp, exchange type then stock type, in
 * identical order.
 */
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct CUnderlyCodeRsp
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]            //交易证券类型
		public string ExchangeType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]            //证券业务类型（进行融资交易需剔除'CD'、'OF'、'B'、'H'、'W'类型）
		public string StockType;
    }
}
