/*
 * Parser fills InfoList with CrdtSpecialBusiDateData rows from a reply frame. It sets the error
 * state first, and only an error-free frame is stripped of its message and business headers. The
 * business header's struct count then tells ReadData how many fixed-layout structs to unpack from
 * what is left.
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
    ///负债特殊业务日期查询
    /// </summary>
    public class F10309_Response : TcpBaseResponse
    {
        public F10309_Response F10309Response;

        public F10309_Response()
        {
            // An error reply skips the parse, so this empty list is what callers see on a fresh
            // object.
            InfoList = new List<CrdtSpecialBusiDateData>();
        }

        public List<CrdtSpecialBusiDateData> InfoList { get; set; }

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

            F10309Response = this;
        }

        public List<CrdtSpecialBusiDateData> ReadData(byte[] ar, int count)
        {
            List<CrdtSpecialBusiDateData> infoList = new List<CrdtSpecialBusiDateData>();
            int structSize = Marshal.SizeOf(typeof(CrdtSpecialBusiDateData));
            // count must fit the bytes: for a 24-byte struct and 50 bytes of data, 2 is the most
            // allowed. A null ar or a negative count also throws, and 0 gives an empty list.
            if (ar == null || count < 0 || count > ar.Length / structSize)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            int size = structSize * count;

            // One unmanaged block holds all rows, so Marshal.PtrToStructure can read each by its
            // declared layout.
            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(ar, 0, buffer, size);
            // The start address is saved because FreeHGlobal must get what AllocHGlobal returned,
            // not the advanced pointer.
            IntPtr temp = buffer;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CrdtSpecialBusiDateData fx = (CrdtSpecialBusiDateData)Marshal.PtrToStructure(buffer, typeof(CrdtSpecialBusiDateData));
                    infoList.Add(fx);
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
