// Stand-in for the outside framework's TCP client (HSUF.TCP.Core.Sdk, .Utility, .Working).
using System;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Utility;

namespace HSUF.TCP.Core.Sdk
{
    /// <summary>
    /// A request struct whose reply is parsed by TResponse.
    /// </summary>
    public interface ITcpRequest<TResponse>
    {
    }

    public class TcpBaseResponse
    {
        public bool IsError { get; set; }

        public int ErrorNo { get; set; }

        public string ErrorMessage { get; set; }

        public virtual void Parser(byte[] ar)
        {
            SetIsErrorAndErrorMessage(ar);
        }

        /// <summary>
        /// Recognises an error reply (TcpError) by its message type and keeps its number and message.
        /// </summary>
        public void SetIsErrorAndErrorMessage(byte[] ar)
        {
            IsError = StructUtil.BytesToStruct<TcpMsgHeader>(ar).uMsgType == TcpError.ErrorMsgType;
            if (IsError)
            {
                var error = StructUtil.BytesToStruct<TcpError>(ar);
                ErrorNo = error.ErrorNo;
                ErrorMessage = error.ErrorMessage;
            }
        }

        public byte[] FilterMsgHeader(byte[] ar)
        {
            return Skip(ar, Marshal.SizeOf(typeof(TcpMsgHeader)));
        }

        public byte[] FilterBizHeader<T>(byte[] ar, T header)
        {
            return Skip(ar, Marshal.SizeOf(typeof(T)));
        }

        private static byte[] Skip(byte[] ar, int count)
        {
            var rest = new byte[Math.Max(0, ar.Length - count)];
            Array.Copy(ar, ar.Length - rest.Length, rest, 0, rest.Length);
            return rest;
        }
    }

    /// <summary>
    /// Sends one request to the back end at host:port and reads its reply, framed by uMsgLen.
    /// </summary>
    public class TcpApiHandler
    {
        /// <summary>
        /// Function number of the sign-in to a core.
        /// </summary>
        public const uint LoginFuncNo = 0;

        private readonly string _host;
        private readonly int _port;

        public TcpApiHandler(string host, int port)
        {
            _host = host;
            _port = port;
        }

        /// <param name="timeout">milliseconds to wait for the reply</param>
        /// <param name="connectTimeout">seconds to wait for the connection</param>
        public TResp Execute<TResp>(ITcpRequest<TResp> request, uint timeout, int connectTimeout) where TResp : TcpBaseResponse, new()
        {
            var response = new TResp();
            response.Parser(Send(StructUtil.StructToBytes(request), timeout, connectTimeout));
            return response;
        }

        /// <summary>
        /// Signs in to the core of msgType (2 primary, 0x22 backup); the returned header carries the
        /// token the core issued. A refused sign-in throws.
        /// </summary>
        public TcpMsgHeader Login(byte msgType)
        {
            var header = new TcpMsgHeader { uFuncNo = LoginFuncNo, uMsgType = msgType };
            header.uMsgLen = StructUtil.EncryptionLength(header);
            var response = new TcpBaseResponse();
            var reply = Send(StructUtil.StructToBytes(header), 10000u, 10);
            response.Parser(reply);
            if (response.IsError)
                throw new InvalidOperationException(response.ErrorMessage);
            return StructUtil.BytesToStruct<TcpMsgHeader>(reply);
        }

        private byte[] Send(byte[] request, uint timeout, int connectTimeout)
        {
            using (var client = new TcpClient())
            {
                try
                {
                    if (!client.ConnectAsync(_host, _port).Wait(TimeSpan.FromSeconds(connectTimeout)))
                        throw new TimeoutException("connect to " + _host + ":" + _port + " timed out");
                }
                catch (AggregateException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                client.ReceiveTimeout = (int)timeout;
                var stream = client.GetStream();
                stream.Write(request, 0, request.Length);
                var head = ReadExactly(stream, new byte[Marshal.SizeOf(typeof(TcpMsgHeader))], 0);
                var reply = new byte[Math.Max(head.Length, StructUtil.BytesToStruct<TcpMsgHeader>(head).uMsgLen)];
                Array.Copy(head, reply, head.Length);
                return ReadExactly(stream, reply, head.Length);
            }
        }

        /// <summary>
        /// Reads into buffer from offset until it is full (the back-end stand-in frames requests with it too).
        /// </summary>
        public static byte[] ReadExactly(NetworkStream stream, byte[] buffer, int offset)
        {
            while (offset < buffer.Length)
            {
                var read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                offset += read;
            }
            return buffer;
        }
    }
}

namespace HSUF.TCP.Core.Utility
{
    public static class StructUtil
    {
        /// <summary>
        /// The marshalled size of the whole request, header included.
        /// </summary>
        public static int EncryptionLength(object request)
        {
            return Marshal.SizeOf(request);
        }

        public static byte[] StructToBytes(object value)
        {
            var bytes = new byte[Marshal.SizeOf(value)];
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }

        /// <summary>
        /// Marshals a T from the start of ar.
        /// </summary>
        public static T BytesToStruct<T>(byte[] ar)
        {
            if (ar.Length < Marshal.SizeOf(typeof(T)))
                throw new ArgumentException("too few bytes for " + typeof(T).Name, "ar");
            var handle = GCHandle.Alloc(ar, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }
    }
}

namespace HSUF.TCP.Core.Working
{
    public interface ITcpWorkResult<T>
    {
        T Result { get; }
    }

    public interface ITcpWorkCommand<TReq, TResp>
    {
        void ExecuteSync(TReq request, Action<ITcpWorkResult<TResp>> callback);
    }

    /// <summary>
    /// ExecuteSync runs the work, then the callback with its result, before it returns; an
    /// exception of the work reaches the caller.
    /// </summary>
    public class TcpWorkCommand<TReq, TResp> : ITcpWorkCommand<TReq, TResp>
    {
        private readonly Func<TReq, TResp> _work;

        public TcpWorkCommand(Func<TReq, TResp> work)
        {
            _work = work;
        }

        public void ExecuteSync(TReq request, Action<ITcpWorkResult<TResp>> callback)
        {
            var result = new TcpWorkResult { Result = _work(request) };
            callback(result);
        }

        private class TcpWorkResult : ITcpWorkResult<TResp>
        {
            public TResp Result { get; set; }
        }
    }
}
