/*
 * Holds exchange type and stock type as inline 5-character buffers, so marshaling keeps at most
 * four characters of each.
 */
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct CAssureCodeRsp
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]          //交易证券类型
		public string ExchangeType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]          //证券业务类型（进行融资交易需剔除'CD'、'OF'、'B'、'H'、'W'类型）
		public string StockType;
    }
}
