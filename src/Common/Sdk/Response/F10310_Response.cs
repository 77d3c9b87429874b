/*
 * Parser turns a reply frame into CrdtStockGroupData rows in InfoList. Error frames only set
 * IsError and ErrorMessage. Other frames are stripped of both headers, and the rest goes to
 * ReadData with the business header's row count; ReadData copies the bytes to unmanaged memory and
 * reads one struct after another.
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
    ///CRDT证券分组查询
    /// </summary>
    public class F10310_Response : TcpBaseResponse
    {
        public F10310_Response F10310Response;

        public F10310_Response()
        {
            // Non-null from the start, since Parser leaves InfoList untouched when the reply is an
            // error.
            InfoList = new List<CrdtStockGroupData>();
        }

        public List<CrdtStockGroupData> InfoList { get; set; }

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

            F10310Response = this;
        }

        public List<CrdtStockGroupData> ReadData(byte[] ar, int count)
        {
            List<CrdtStockGroupData> infoList = new List<CrdtStockGroupData>();
            int structSize = Marshal.SizeOf(typeof(CrdtStockGroupData));
            // Rejects a count whose rows would overrun ar, for example 3 rows of 32 bytes against
            // 90 bytes. Because of this check, the size below can't exceed ar.Length or overflow.
            if (ar == null || count < 0 || count > ar.Length / structSize)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            int size = structSize * count;

            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(ar, 0, buffer, size);
            // Kept so the finally block frees the block's first address while buffer walks on.
            IntPtr temp = buffer;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CrdtStockGroupData fx = (CrdtStockGroupData)Marshal.PtrToStructure(buffer, typeof(CrdtStockGroupData));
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
