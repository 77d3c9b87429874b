/*
 * Request that carries the two headers plus a stock group number and an action count, typed to
 * return F10310_Response.
 */
using System;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Common.Sdk.Request
{
    /// <summary>
    /// F10310 删除投资组最高比例组合表
    /// </summary>
    [Serializable]
    public struct F10310_Request : HSUF.TCP.Core.Sdk.ITcpRequest<Response.F10310_Response>
    {
        public TcpMsgHeader header;
        public BizReqHeader BizReq;
        public int StockgroupNo;//证券组号
        public int TotalAction;//一个折算率修改要执行的指令数
    }
}
