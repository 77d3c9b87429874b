/*
 * Wraps only a TCP message header and carries no assure-code fields of its own.
 */
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    public struct TcpAssureCodeModInfo
    {
        public TcpMsgHeader Header;
    }
}
