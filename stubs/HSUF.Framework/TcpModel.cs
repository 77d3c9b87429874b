// Stand-in for the outside framework's TCP wire headers (HSUF.TCP.Core.Business.Model).
// Every message starts with a TcpMsgHeader whose uMsgLen is the whole message's length.
using System.Runtime.InteropServices;

namespace HSUF.TCP.Core.Business.Model
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct TcpMsgHeader
    {
        public uint uFuncNo;
        /// <summary>
        /// 2 the primary core, 0x22 the backup core; TcpError.ErrorMsgType marks an error reply.
        /// </summary>
        public byte uMsgType;
        public uint uToken;
        public int uMsgLen;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct BizReqHeader
    {
        public long szPositionSequenceNumber;
        public ushort uRequestNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct BizRspHeader
    {
        public int uResponseStructCount;
        public long szPositionSequenceNumber;
        /// <summary>
        /// -128 while more rows remain after this reply.
        /// </summary>
        public sbyte uFlags;
    }

    /// <summary>
    /// An error reply: the header (uMsgType = ErrorMsgType), an error number and a message.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct TcpError
    {
        public const byte ErrorMsgType = 0xFF;

        public TcpMsgHeader header;
        public int ErrorNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ErrorMessage;
    }

    /// <summary>
    /// The header of the primary core's sign-in; its uToken is the session token.
    /// </summary>
    public static class TcpToken
    {
        public static TcpMsgHeader Head;
    }
}
