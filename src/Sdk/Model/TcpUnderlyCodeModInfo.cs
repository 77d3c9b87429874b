/*
 * Holds just a TCP message header and no underlying-code fields.
 */
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct TcpUnderlyCodeModInfo
    {
        public TcpMsgHeader Header;
    }
}
