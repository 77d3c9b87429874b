/*
 * Request paired with F10323_Response. It adds an integer PackageNo between the business header
 * and TotalAction, compared with F10311_Request's fields.
 */
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Response;
namespace OBLELIN.CrdtArg.Common.Sdk.Request

{
    public struct F10323_Request : ITcpRequest<F10323_Response>
    {
        public TcpMsgHeader header;

        public BizReqHeader BizReq;

        public int PackageNo;

        public int TotalAction;
    }
}
