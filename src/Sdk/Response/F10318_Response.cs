/*
 * Reads a single TcpAssureCodeModInfo from a TCP reply. Parser passes the whole reply, without
 * stripping any header, to ReadData with a count of 1, and stores the result in Info only when the
 * base class reports no error.
 */
using System;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Utility;
using System.Runtime.InteropServices;
using OBLELIN.CrdtArg.Sdk.Model;

namespace OBLELIN.CrdtArg.Sdk.Response
{
    public class F10318_Response : TcpBaseResponse
    {
        public F10318_Response F10318Response { get; set; }

        public TcpAssureCodeModInfo Info { get; set; }

        public F10318_Response()
            : base()
        {
            // Info starts as a default instance, so it is not null before the first successful
            // parse or after an error reply.
            Info = new TcpAssureCodeModInfo();
        }
        public override void Parser(byte[] ar)
        {
            this.SetIsErrorAndErrorMessage(ar);
            if (!IsError)
            {
                TcpAssureCodeModInfo aList = ReadData(ar, 1);
                Info = aList;
            }
            this.F10318Response = this;
        }

        public TcpAssureCodeModInfo ReadData(byte[] ar, int count)
        {
            TcpAssureCodeModInfo tAssureCodeModInfo = new TcpAssureCodeModInfo();

            // This reader rejects a null array explicitly, before reading its length.
            if (ar == null)
            {
                throw new ArgumentNullException("ar");
            }
            if (count < 0 || count > ar.Length / Marshal.SizeOf(typeof(TcpAssureCodeModInfo)))
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int arlen = Marshal.SizeOf(typeof(TcpAssureCodeModInfo)) * count;
            IntPtr bufferIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TcpAssureCodeModInfo)) * count);
            Marshal.Copy(ar, 0, bufferIntPtr, arlen);

            IntPtr ip = bufferIntPtr;

            try
            {
                // Each pass overwrites tAssureCodeModInfo, so with a count above 1 only the last
                // record is returned, and with a count of 0 the freshly constructed default
                // instance comes back.
                for (int i = 0; i < count; i++)
                {
                    tAssureCodeModInfo = (TcpAssureCodeModInfo)Marshal.PtrToStructure(bufferIntPtr, typeof(TcpAssureCodeModInfo));
                    bufferIntPtr = new IntPtr(bufferIntPtr.ToInt64() + Marshal.SizeOf(typeof(TcpAssureCodeModInfo)));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ip);
            }

            return tAssureCodeModInfo;
        }
    }
}
