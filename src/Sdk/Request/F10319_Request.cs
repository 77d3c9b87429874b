/*
 * Request paired with F10319_Response. It sends a security's financing and short-selling ratios,
 * baselines and flags, with the same buffer sizes as COblelinUnderlycodeRsp. It has no
 * BizReqHeader, so the strings follow the message header directly.
 */
using OBLELIN.CrdtArg.Sdk.Response;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Business.Model;
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Request
{
    public struct F10319_Request : ITcpRequest<F10319_Response>
    {
        public TcpMsgHeader header;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ExchangeType;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string StockCode;

        public double FinRatio;

        public double FinStdRatio;

        public char FinStatus;

        public double SloRatio;

        public double SloStdRatio;

        public char SloStatus;

        public char SloLackFlag;
    }
}
