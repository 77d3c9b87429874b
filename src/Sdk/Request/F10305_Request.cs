/*
 * Request paired with F10305_Response that holds only the message and business headers.
 */
using OBLELIN.CrdtArg.Sdk.Response;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Sdk.Request
{
    public struct F10305_Request : ITcpRequest<F10305_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;
    }
}
