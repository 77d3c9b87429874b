/*
 * Turns a raw TCP reply into a list of COblelinTransferfareRsp records. Parser lets the base class
 * decide whether the reply is an error; on success it strips the message header, reads the
 * BizRspHeader, strips that as well, and passes the remaining bytes and the header's record count
 * to ReadData. ReadData copies those bytes into unmanaged memory and marshals one struct per
 * record from consecutive offsets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Utility;
using System.Runtime.InteropServices;
using OBLELIN.CrdtArg.Sdk.Model;

namespace OBLELIN.CrdtArg.Sdk.Response
{
    public class F10303_Response : TcpBaseResponse
    {
        /// <summary>
        /// The count, paging position and flags of the reply this instance parsed.
        /// </summary>
        public int ResponseCount;
        public long RspPosStr;
        public sbyte uFlags;

        public F10303_Response F10303Response;

        private List<COblelinTransferfareRsp> listinfo;

        public List<COblelinTransferfareRsp> InfoList
        {
            get { return listinfo; }
            set { listinfo = value; }
        }

        public F10303_Response()
            : base()
        {
            InfoList = new List<COblelinTransferfareRsp>();
        }
        /// <summary>
        /// On an error reply, InfoList and the header fields keep their earlier values, which on a
        /// fresh object is the empty list from the constructor; F10303Response is set to this in
        /// both branches.
        /// </summary>
        public override void Parser(byte[] ar)
        {
            this.SetIsErrorAndErrorMessage(ar);
            if (IsError)
            {
                TcpError aTcpError = StructUtil.BytesToStruct<TcpError>(ar);
            }
            else
            {
                byte[] bGetRsp = FilterMsgHeader(ar);
                BizRspHeader aBizRspHeader = StructUtil.BytesToStruct<BizRspHeader>(bGetRsp);

                byte[] bGetBizRsp = FilterBizHeader<BizRspHeader>(bGetRsp, aBizRspHeader);
                List<COblelinTransferfareRsp> aList = ReadData(bGetBizRsp, aBizRspHeader.uResponseStructCount);

                ResponseCount = aBizRspHeader.uResponseStructCount;
                RspPosStr = aBizRspHeader.szPositionSequenceNumber;
                uFlags = aBizRspHeader.uFlags;
                InfoList = aList;
            }
            this.F10303Response = this;
        }

        public List<COblelinTransferfareRsp> ReadData(byte[] ar, int count)
        {
            List<COblelinTransferfareRsp> aList = new List<COblelinTransferfareRsp>();

            // Integer division drops any trailing partial record: with a 40-byte struct and 100
            // bytes of data, at most 2 records fit, so a count of 3 throws.
            if (count < 0 || count > ar.Length / Marshal.SizeOf(typeof(COblelinTransferfareRsp)))
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int arlen = Marshal.SizeOf(typeof(COblelinTransferfareRsp)) * count;
            IntPtr bufferIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COblelinTransferfareRsp)) * count);
            Marshal.Copy(ar, 0, bufferIntPtr, arlen);

            // The start address is saved because bufferIntPtr moves forward inside the loop, and
            // the finally block must free the address AllocHGlobal returned.
            IntPtr ip = bufferIntPtr;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    COblelinTransferfareRsp cOblelinTransferfareRsp = (COblelinTransferfareRsp)Marshal.PtrToStructure(bufferIntPtr, typeof(COblelinTransferfareRsp));
                    aList.Add(cOblelinTransferfareRsp);
                    bufferIntPtr = new IntPtr(bufferIntPtr.ToInt64() + Marshal.SizeOf(typeof(COblelinTransferfareRsp)));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ip);
            }

            return aList;
        }
    }
}
