/*
 * Header-only request paired with F11227_Response: the message header, then the business request
 * header.
 */
using OBLELIN.CrdtArg.Sdk.Response;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Sdk.Request
{
    public struct F11227_Request : ITcpRequest<F11227_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;
    }
}
