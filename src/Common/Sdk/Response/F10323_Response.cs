/*
 * Decodes a binary reply holding CrdtPackageTempletData records. Parser asks the base class to set
 * IsError and ErrorMessage. When no error is found it drops the message header, reads a
 * BizRspHeader, and drops that header too. It then reads the header's struct count of records from
 * the rest through ReadData and copies the count, position sequence number and flags into its
 * fields.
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
    ///融资融券套餐模板
    /// </summary>
    public class F10323_Response : TcpBaseResponse
    {
        ///<summary>
        ///返回数据结构体的个数
        ///</summary>
        public int ResponseCount = 0;

        ///<summary>
        ///响应序列号
        ///</summary>
        public Int64 RspPosStr = 0;

        ///<summary>
        ///标志位 Bit0-返回结果是否压缩 Bit1-是否最后一个数据包 
        ///</summary>
        public sbyte uFlag = 0;


        public F10323_Response F10323Response;

        public F10323_Response()
        {
            // Starting with an empty list means InfoList is not null before the first parse,
            // unless a caller assigns null to it.
            InfoList = new List<CrdtPackageTempletData>();
        }


        private List<CrdtPackageTempletData> _InfoList;
        public List<CrdtPackageTempletData> InfoList
        {
            get { return _InfoList; }
            set { _InfoList = value; }
        }


        /// <summary>
        /// The counters are overwritten only on a successful parse.
        /// </summary>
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
                List<CrdtPackageTempletData> info = ReadData(arBiz, rspHeader.uResponseStructCount);
                ResponseCount = rspHeader.uResponseStructCount;
                RspPosStr = rspHeader.szPositionSequenceNumber;
                uFlag = rspHeader.uFlags;
                InfoList = info;
            }

            // This runs even when IsError is true, so the reference is set after any call to
            // Parser.
            F10323Response = this;
        }
        public List<CrdtPackageTempletData> ReadData(byte[] ar, int count)
        {
            List<CrdtPackageTempletData> infoList = new List<CrdtPackageTempletData>();
            int structSize = Marshal.SizeOf(typeof(CrdtPackageTempletData));
            if (ar == null || count < 0 || count > ar.Length / structSize)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            // The check above keeps this product within ar.Length, so Marshal.Copy reads only
            // existing bytes. For a count of 0 the loop body never runs and the returned list is
            // empty.
            int size = structSize * count;

            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(ar, 0, buffer, size);
            IntPtr temp = buffer;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CrdtPackageTempletData fx = (CrdtPackageTempletData)Marshal.PtrToStructure(buffer, typeof(CrdtPackageTempletData));
                    infoList.Add(fx);
                    buffer = new IntPtr(buffer.ToInt64() + structSize);
                }
            }
            finally
            {
                // The block is freed in finally so the unmanaged memory is released even when
                // PtrToStructure throws partway through the loop.
                Marshal.FreeHGlobal(temp);
            }

            return infoList;
        }
    }
}
