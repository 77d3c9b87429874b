/*
 * Parses a TCP reply into a list of CTransferfareTypeRsp records. Parser checks the reply for an
 * error through the base class, strips the message header and the BizRspHeader, and has ReadData
 * marshal the number of records the header gives. The count, position and flags are static fields,
 * so they are shared across instances, while InfoList belongs to each object.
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
    public class F10306_Response : TcpBaseResponse
    {
        /// <summary>
        /// These values are shared by every F10306_Response, so parsing a second reply overwrites
        /// what the first one stored here.
        /// </summary>
        public static int ResponseCount;
        public static long RspPosStr;
        public static sbyte uFlags;

        public F10306_Response F10306Response;

        private List<CTransferfareTypeRsp> listinfo;

        public List<CTransferfareTypeRsp> InfoList
        {
            get { return listinfo; }
            set { listinfo = value; }
        }
        public F10306_Response()
            : base()
        {
            InfoList = new List<CTransferfareTypeRsp>();
        }
        public override void Parser(byte[] ar)
        {
            this.SetIsErrorAndErrorMessage(ar);
            // On an error, the static fields and InfoList are left untouched, and F10306Response
            // is still set below.
            if (IsError)
            {
                TcpError aTcpError = StructUtil.BytesToStruct<TcpError>(ar);
            }
            else
            {
                byte[] bGetRsp = FilterMsgHeader(ar);
                BizRspHeader aBizRspHeader = StructUtil.BytesToStruct<BizRspHeader>(bGetRsp);

                byte[] bGetBizRsp = FilterBizHeader<BizRspHeader>(bGetRsp, aBizRspHeader);
                List<CTransferfareTypeRsp> aList = ReadData(bGetBizRsp, aBizRspHeader.uResponseStructCount);

                ResponseCount = aBizRspHeader.uResponseStructCount;
                RspPosStr = aBizRspHeader.szPositionSequenceNumber;
                uFlags = aBizRspHeader.uFlags;
                InfoList = aList;
            }
            this.F10306Response = this;
        }

        public List<CTransferfareTypeRsp> ReadData(byte[] ar, int count)
        {

            List<CTransferfareTypeRsp> aList = new List<CTransferfareTypeRsp>();

            if (count < 0 || count > ar.Length / Marshal.SizeOf(typeof(CTransferfareTypeRsp)))
            {
                throw new ArgumentOutOfRangeException("count");
            }

            int arlen = Marshal.SizeOf(typeof(CTransferfareTypeRsp)) * count;
            IntPtr bufferIntPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CTransferfareTypeRsp)) * count);
            // With a count of 0, nothing is copied, the loop does not run, and an empty list is
            // returned.
            Marshal.Copy(ar, 0, bufferIntPtr, arlen);

            IntPtr ip = bufferIntPtr;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CTransferfareTypeRsp cTransferfareTypeRsp = (CTransferfareTypeRsp)Marshal.PtrToStructure(bufferIntPtr, typeof(CTransferfareTypeRsp));
                    aList.Add(cTransferfareTypeRsp);
                    bufferIntPtr = new IntPtr(bufferIntPtr.ToInt64() + Marshal.SizeOf(typeof(CTransferfareTypeRsp)));
                }
            }
            finally
            {
                // Freed in finally, so the block is released whether or not the loop completes.
                Marshal.FreeHGlobal(ip);
            }

            return aList;
        }
    }
}
