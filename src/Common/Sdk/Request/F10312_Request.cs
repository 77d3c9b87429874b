/*
 * Request paired with F10312_Response. It has the same three fields as F10311_Request, in the same
 * order: message header, business header, TotalAction.
 */
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Response;

namespace OBLELIN.CrdtArg.Common.Sdk.Request

{
    public struct F10312_Request : ITcpRequest<F10312_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;

        public int TotalAction;
    }


}
