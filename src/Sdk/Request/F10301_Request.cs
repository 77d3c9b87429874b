/*
 * Request paired with F10301_Response. It sends exchange type, stock type and stock code, and asks
 * for TotalAction rows per page. The 7-character code buffer keeps six characters, and each
 * 5-character type buffer keeps four.
 */
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using System.Runtime.InteropServices;
using OBLELIN.CrdtArg.Sdk.Response;

namespace OBLELIN.CrdtArg.Sdk.Request

{
    public struct F10301_Request : ITcpRequest<F10301_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=5)]          //交易证券类型
		public string ExchangeType;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=5)]          //证券业务类型（进行融资交易需剔除‘CD’、‘OF’、‘B’、‘H’、‘W’类型）
		public string StockType;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=7)]          //股票代码
		public string StockCode;

        public int TotalAction;                                   //请求的页面行数
    }
}
