/*
 * Request paired with F10302_Response that matches F10301_Request field for field: both headers,
 * three fixed-length strings and a page row count. The order matters because the default
 * sequential layout fixes the native field order.
 */
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using System.Runtime.InteropServices;
using OBLELIN.CrdtArg.Sdk.Response;

namespace OBLELIN.CrdtArg.Sdk.Request

{
    public struct F10302_Request : ITcpRequest<F10302_Response>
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
