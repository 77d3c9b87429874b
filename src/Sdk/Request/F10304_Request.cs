/*
 * Request paired with F10304_Response with no filter fields. It holds only both headers and the
 * rows requested per page.
 */
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using OBLELIN.CrdtArg.Sdk.Response;

namespace OBLELIN.CrdtArg.Sdk.Request

{
    public struct F10304_Request : ITcpRequest<F10304_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;

        public int TotalAction;                                   //请求的页面行数
    }
}
