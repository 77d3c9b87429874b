/*
 * Parses a TCP reply into a list of COblelinCrdtlevelrateRsp records. Parser runs the base error
 * check, then on success removes the message header, reads and removes the BizRspHeader, and has
 * ReadData marshal as many records as the header announces. The header's count, position sequence
 * number and flags are copied into instance fields alongside InfoList.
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
    public class F10304_Response : TcpBaseResponse
    {
        /// <summary>
        /// The count, paging position and flags of the reply this instance parsed.
        /// </summary>
        public int ResponseCount;
        public long RspPosStr;
        public sbyte uFlags;

        public F10304_Response F10304Response;

        private List<COblelinCrdtlevelrateRsp> listinfo;

        public List<COblelinCrdtlevelrateRsp> InfoList
        {
            get { return listinfo; }
            set { listinfo = value; }
        }

        public F10304_Response()
            : base()
        {
            InfoList = new List<COblelinCrdtlevelrateRsp>();
        }
        /// <summary>
        /// Nothing is parsed on an error reply, so the previous list and header values stay in
        /// place; the self-reference is assigned whichever branch runs.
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
                List<COblelinCrdtlevelrateRsp> aList = ReadData(bGetBizRsp, aBizRspHeader.uResponseStructCount);

                ResponseCount = aBizRspHeader.uResponseStructCount;
                RspPosStr = aBizRspHeader.szPositionSequenceNumber;
                uFlags = aBizRspHeader.uFlags;
                InfoList = aList;
            }
            this.F10304Response = this;
        }

        public List<COblelinCrdtlevelrateRsp> ReadData(byte[] ar, int count)
        {
            List<COblelinCrdtlevelrateRsp> aList = new List<COblelinCrdtlevelrateRsp>();

            // The record count comes from the header, not from the byte length, so it is checked
            // here; fewer whole records than count in ar raises ArgumentOutOfRangeException before
            // any memory is allocated.
            if (count < 0 || count > ar.Length / Marshal.SizeOf(typeof(COblelinCrdtlevelrateRsp)))
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int arlen = Marshal.SizeOf(typeof(COblelinCrdtlevelrateRsp)) * count;
            IntPtr bufferIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COblelinCrdtlevelrateRsp)) * count);
            Marshal.Copy(ar, 0, bufferIntPtr, arlen);

            IntPtr ip = bufferIntPtr;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    COblelinCrdtlevelrateRsp cOblelinCrdtlevelrateRsp = (COblelinCrdtlevelrateRsp)Marshal.PtrToStructure(bufferIntPtr, typeof(COblelinCrdtlevelrateRsp));
                    aList.Add(cOblelinCrdtlevelrateRsp);
                    // Record i starts at i times the struct size: with a 40-byte struct, the third
                    // record is read from offset 80.
                    bufferIntPtr = new IntPtr(bufferIntPtr.ToInt64() + Marshal.SizeOf(typeof(COblelinCrdtlevelrateRsp)));
                }
            }
            finally
            {
                // Runs even if PtrToStructure throws, so the unmanaged block is released on every
                // path.
                Marshal.FreeHGlobal(ip);
            }

            return aList;
        }
    }
}
