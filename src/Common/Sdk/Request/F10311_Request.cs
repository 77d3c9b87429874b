/*
 * Request paired with F10311_Response. It carries the TCP message header, the business request
 * header and an integer TotalAction.
 */
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Response;


namespace OBLELIN.CrdtArg.Common.Sdk.Request

{
    public struct F10311_Request : ITcpRequest<F10311_Response> 
    { 
        public TcpMsgHeader header;

        public BizReqHeader BizReq;

        public int TotalAction;
    }
}
