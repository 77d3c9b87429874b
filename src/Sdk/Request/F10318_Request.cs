/*
 * Request paired with F10318_Response. It sends a security's exchange type, code, collateral
 * ratio, baseline and enable flag, with buffer sizes matching COblelinAssurecodeRsp. Unlike the
 * paged requests, it has no BizReqHeader.
 */
using OBLELIN.CrdtArg.Sdk.Response;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Business.Model;
using System.Runtime.InteropServices;
using OBLELIN.CrdtArg.Sdk.Model;

namespace OBLELIN.CrdtArg.Sdk.Request
{
    public struct F10318_Request : ITcpRequest<F10318_Response>
    {
        public TcpMsgHeader header;
         
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ExchangeType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string StockCode;

        public double AssureRatio;

        public double AssureStdRatio;

        public char AssureStatus;
    }
}
