/*
 * Request paired with F10306_Response. Like F10305_Request, it carries only the two headers.
 */
using OBLELIN.CrdtArg.Sdk.Response;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Sdk.Request
{
    public struct F10306_Request : ITcpRequest<F10306_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;
    }
}
