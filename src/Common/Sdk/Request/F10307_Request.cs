/*
 * Request that carries the TCP and business headers plus a stock code and an action count; the
 * interface ties it to F10307_Response.
 */
using System;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Common.Sdk.Request
{
    /// <summary>
    /// F10307 删除投资组最高比例 请求类
    /// </summary>
    [Serializable]
    public struct F10307_Request : HSUF.TCP.Core.Sdk.ITcpRequest<Response.F10307_Response>
    {
        public TcpMsgHeader header;
        public BizReqHeader BizReq;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string StockCode; //证券代码

        public int TotalAction;//一个证券要执行的指令数
    }
}
