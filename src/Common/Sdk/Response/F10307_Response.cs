/*
 * Parser reads a reply frame into CrdtBlackCodeData rows. It first sets IsError and ErrorMessage,
 * and only an error-free frame loses its message and business headers. The business header's
 * struct count then tells ReadData how many rows to marshal out of the remaining bytes into
 * InfoList.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Business.Model;
using OBLELIN.CrdtArg.Common.Sdk.Model;
using HSUF.TCP.Core.Utility;

namespace OBLELIN.CrdtArg.Common.Sdk.Response
{
    /// <summary>
    ///CRDT黑名单证券查询
    /// </summary>
    public class F10307_Response : TcpBaseResponse
    {
        public F10307_Response F10307Response;

        public F10307_Response()
        {
            // Starts empty, so a reply flagged as an error, which skips parsing, still leaves a
            // non-null list on a fresh object.
            InfoList = new List<CrdtBlackCodeData>();
        }

        public List<CrdtBlackCodeData> InfoList { get; set; }

        public override void Parser(byte[] ar)
        {
            //获取IsError和ErrorMessage
            SetIsErrorAndErrorMessage(ar);

            if (!IsError)
            {
                byte[] arMsg = FilterMsgHeader(ar);
                //解析消息头
                BizRspHeader rspHeader = StructUtil.BytesToStruct<BizRspHeader>(arMsg);
                //去掉消息头
                byte[] arBiz = FilterBizHeader<BizRspHeader>(arMsg, rspHeader);
                //业务数据
                InfoList = ReadData(arBiz, rspHeader.uResponseStructCount);
            }

            F10307Response = this;
        }

        public List<CrdtBlackCodeData> ReadData(byte[] ar, int count)
        {
            List<CrdtBlackCodeData> infoList = new List<CrdtBlackCodeData>();
            int structSize = Marshal.SizeOf(typeof(CrdtBlackCodeData));
            // Keeps the copy below inside ar: with a 40-byte struct and 100 bytes of data, count 2
            // passes and 3 throws, so structSize × count never exceeds ar.Length. A count of 0
            // yields an empty list.
            if (ar == null || count < 0 || count > ar.Length / structSize)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            int size = structSize * count;

            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(ar, 0, buffer, size);
            // temp keeps the block's start for FreeHGlobal, because buffer is moved forward row by
            // row.
            IntPtr temp = buffer;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CrdtBlackCodeData fx = (CrdtBlackCodeData)Marshal.PtrToStructure(buffer, typeof(CrdtBlackCodeData));
                    infoList.Add(fx);
                    // Rows lie back to back, so the next one starts exactly one struct size
                    // further on.
                    buffer = new IntPtr(buffer.ToInt64() + structSize);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(temp);
            }

            return infoList;
        }
    }
}
