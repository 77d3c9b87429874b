/*
 * Parses a TCP reply into a list of CUnderlyCodeRsp records along the same path as the sibling
 * response classes: base error check, FilterMsgHeader, the BizRspHeader read, FilterBizHeader,
 * then ReadData for the header's record count. Unlike InfoList, the count, position and flags are
 * static, so all instances of this class share them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Utility;
using OBLELIN.CrdtArg.Sdk.Model;
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Sdk.Response
{
    public class F10305_Response : TcpBaseResponse
    {
        /// <summary>
        /// Static, so each successful Parser call on any instance overwrites these; they describe
        /// the most recent reply parsed by this class, not necessarily this object's.
        /// </summary>
        public static int ResponseCount;
        public static long RspPosStr;
        public static sbyte uFlags;

        public F10305_Response F10305Response;

        private List<CUnderlyCodeRsp> listinfo;

        public List<CUnderlyCodeRsp> InfoList
        {
            get { return listinfo; }
            set { listinfo = value; }
        }

        public F10305_Response()
            : base()
        {
            InfoList = new List<CUnderlyCodeRsp>();
        }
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
                // ReadData throws ArgumentOutOfRangeException if the bytes left after the headers
                // hold fewer whole records than the header's count.
                List<CUnderlyCodeRsp> aList = ReadData(bGetBizRsp, aBizRspHeader.uResponseStructCount);

                ResponseCount = aBizRspHeader.uResponseStructCount;
                RspPosStr = aBizRspHeader.szPositionSequenceNumber;
                uFlags = aBizRspHeader.uFlags;
                InfoList = aList;
            }
            this.F10305Response = this;
        }

        public List<CUnderlyCodeRsp> ReadData(byte[] ar, int count)
        {
            List<CUnderlyCodeRsp> aList = new List<CUnderlyCodeRsp>();

            if (count < 0 || count > ar.Length / Marshal.SizeOf(typeof(CUnderlyCodeRsp)))
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int arlen = Marshal.SizeOf(typeof(CUnderlyCodeRsp)) * count;
            IntPtr bufferIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CUnderlyCodeRsp)) * count);
            // Only count whole records are copied, starting at offset 0, and any bytes after them
            // are ignored.
            Marshal.Copy(ar, 0, bufferIntPtr, arlen);

            IntPtr ip = bufferIntPtr;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CUnderlyCodeRsp cUnderlyCodeRsp = (CUnderlyCodeRsp)Marshal.PtrToStructure(bufferIntPtr, typeof(CUnderlyCodeRsp));
                    aList.Add(cUnderlyCodeRsp);
                    bufferIntPtr = new IntPtr(bufferIntPtr.ToInt64() + Marshal.SizeOf(typeof(CUnderlyCodeRsp)));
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
