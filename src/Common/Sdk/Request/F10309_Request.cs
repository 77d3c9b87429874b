/*
 * Query request that holds only the TCP and business headers with no filter fields, typed to
 * return F10309_Response.
 */
using System;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Common.Sdk.Request
{
    /// <summary>
    /// F10309 投资组最高比例查询 请求类
    /// </summary>
    [Serializable]
    public struct F10309_Request : HSUF.TCP.Core.Sdk.ITcpRequest<Response.F10309_Response>
    {
        public TcpMsgHeader header;
        public BizReqHeader BizReq;
    }
}
