using System;
using System.IO;
using HSUF.Framework;
using HSUF.Framework.Models.LocalStorage;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Working;
using OBLELIN.Domain.Services;
using Xunit;

namespace OBLELIN.CrdtArg.Tests
{
    /// <summary>
    /// Starts the back-end stand-in on a free loopback port with the tests' data, hands the host's
    /// objects to the plug-in as the host does, and signs in to the primary core.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public CrdtServer.CrdtServer Server { get; }

        public ServerFixture()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            Server = new CrdtServer.CrdtServer(0, Path.Combine(folder, "data"));
            Server.Start();
            HsufContext.TcpApiHandler = new TcpApiHandler("127.0.0.1", Server.Port);
            HsufContext.UfcDic = new UfcDictionary(Path.Combine(folder, "UfcDictionary.csv"));
            TcpToken.Head = HsufContext.TcpApiHandler.Login(2);
        }

        public void Dispose()
        {
            Server.Stop();
        }

        /// <summary>
        /// The header as the view models build it: message type 2 with the session token, or 0x22
        /// (core status "34") with the backup token.
        /// </summary>
        public static TcpMsgHeader Header(uint funcNo, byte msgType = 2)
        {
            return new TcpMsgHeader
            {
                uFuncNo = funcNo,
                uMsgType = msgType,
                uToken = msgType == 0x22 ? SlaveInfoServer.SlaveToken : TcpToken.Head.uToken
            };
        }

        /// <summary>
        /// Page CurrIndex of 50 rows, as the view models page.
        /// </summary>
        public static BizReqHeader Page(uint currIndex)
        {
            return new BizReqHeader { szPositionSequenceNumber = 50 * (currIndex - 1), uRequestNumber = 50 };
        }

        public static TResp Send<TReq, TResp>(ITcpWorkCommand<TReq, TResp> command, TReq request)
        {
            var result = default(TResp);
            command.ExecuteSync(request, wr => result = wr.Result);
            return result;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
