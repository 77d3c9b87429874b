/*
 * Checks the error paths the screens rely on. A reply to an unknown function carries an error
 * number and message but no rows. The two ReadData implementations differ when a row count runs
 * past the payload: one clamps it, the other throws. A refused connection surfaces as an exception
 * from ExecuteSync. A dictionary lookup with no match returns the raw value. Being in the "server"
 * collection, these tests never run in parallel with ScreenTests.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using OBLELIN.CrdtArg.Common.Sdk.Response;
using OBLELIN.CrdtArg.Sdk.Command;
using OBLELIN.CrdtArg.Sdk.Model;
using OBLELIN.CrdtArg.Sdk.Request;
using OBLELIN.CrdtArg.Sdk.Response;
using OBLELIN.Domain.Common;
using HSUF.TCP.Core.Sdk;
using Xunit;
using static OBLELIN.CrdtArg.Tests.ServerFixture;

namespace OBLELIN.CrdtArg.Tests
{
    /// <summary>
    /// The rules and error paths the screens rest on.
    /// </summary>
    [Collection("server")]
    public class ErrorPathTests
    {
        [Fact]
        public void UnknownFunction_GivesAnErrorReply_WithNumberAndMessage()
        {
            // 10399 is sent through the F10304 command, so the error reply is parsed by the F10304
            // response. The asserts show that an error reply fills ErrorNo and ErrorMessage, the
            // message naming the function number, and leaves InfoList empty.
            var reply = Send(_Context.CmdManger.F10304InfoCommand, new F10304_Request { header = Header(10399), BizReq = Page(1), TotalAction = 1 });
            Assert.True(reply.IsError);
            Assert.Equal(1003, reply.ErrorNo);
            Assert.Equal("不支持的功能号 10399", reply.ErrorMessage);
            Assert.Empty(reply.InfoList);
        }

        [Fact]
        public void ReadData_CountBeyondPayload_ClampedInSdk_RejectedInCommon()
        {
            // size * 2 + 1 bytes hold two whole records, since the extra byte is less than one.
            // The Sdk ReadData therefore returns 2 rows although 5 are asked for. The Common
            // ReadData, given room for 2 rows but asked for 3, throws ArgumentOutOfRangeException
            // instead.
            var size = Marshal.SizeOf(typeof(COblelinAssurecodeRsp));
            Assert.Equal(2, new F10301_Response().ReadData(new byte[size * 2 + 1], 5).Count);
            var commonSize = Marshal.SizeOf(typeof(CrdtStkConcentRatioCompanyData));
            Assert.Throws<ArgumentOutOfRangeException>(() => new F10311_Response().ReadData(new byte[commonSize * 2], 3));
        }

        [Fact]
        public void NoServerListening_ExecuteSyncThrowsToItsCaller()
        {
            // Port 0 makes the OS pick a free port. Stopping the listener right away leaves that
            // port with nothing listening, so the connect is refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var manager = new CommandManager(null, new TcpApiHandler("127.0.0.1", port));
            // The callback never runs. The SocketException raised by the connect reaches the test,
            // and ThrowsAny also accepts a subclass of SocketException.
            Assert.ThrowsAny<SocketException>(() => manager.F10304InfoCommand.ExecuteSync(new F10304_Request { header = Header(10304), BizReq = Page(1), TotalAction = 1 }, wr => { }));
        }

        [Fact]
        public void GetDictPrompt_ValueOrFieldMissingFromDictionary_GivesTheValue()
        {
            // Whether the field or only the value is absent from the dictionary, the value itself
            // comes back.
            Assert.Equal("9", OblelinUtility.GetDictPrompt("FareSubType", "9"));
            Assert.Equal("1", OblelinUtility.GetDictPrompt("ExchangeType", "1"));
        }
    }
}
