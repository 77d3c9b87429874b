/*
 * Turns a binary reply into CrdtGroupConcentRatioCompanyData records plus the header's count,
 * position sequence number and flags. The base class decides IsError from the raw bytes first. On
 * success Parser removes the message header, reads BizRspHeader from what remains, and removes it
 * as well. It then passes the payload and uResponseStructCount to ReadData, which walks a copy of
 * the payload in unmanaged memory one structure size at a time.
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
    ///融资融券证券分组集中度(公司)
    /// </summary>
    public class F10312_Response : TcpBaseResponse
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


        /// <summary>
        /// Assigned to the current instance whenever Parser runs, including when IsError is set and
        /// nothing else changes.
        /// </summary>
        public F10312_Response F10312Response;

        public F10312_Response()
        {
            InfoList = new List<CrdtGroupConcentRatioCompanyData>();
        }


        private List<CrdtGroupConcentRatioCompanyData> _InfoList;
        public List<CrdtGroupConcentRatioCompanyData> InfoList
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
                List<CrdtGroupConcentRatioCompanyData> info = ReadData(arBiz, rspHeader.uResponseStructCount);
                // These fields are updated only after the payload has been read, so a throwing
                // ReadData keeps the previous ResponseCount, RspPosStr, uFlag and InfoList.
                ResponseCount = rspHeader.uResponseStructCount;
                RspPosStr = rspHeader.szPositionSequenceNumber;
                uFlag = rspHeader.uFlags;
                InfoList = info;
            }

            F10312Response = this;
        }
        public List<CrdtGroupConcentRatioCompanyData> ReadData(byte[] ar, int count)
        {
            List<CrdtGroupConcentRatioCompanyData> infoList = new List<CrdtGroupConcentRatioCompanyData>();
            int structSize = Marshal.SizeOf(typeof(CrdtGroupConcentRatioCompanyData));
            // Rejects a null buffer or a count beyond what the buffer holds. A 96-byte buffer with
            // a 32-byte structure allows a count of up to 3, and any extra trailing bytes are
            // simply not copied.
            if (ar == null || count < 0 || count > ar.Length / structSize)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            int size = structSize * count;

            IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(ar, 0, buffer, size);
            IntPtr temp = buffer;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    CrdtGroupConcentRatioCompanyData fx = (CrdtGroupConcentRatioCompanyData)Marshal.PtrToStructure(buffer, typeof(CrdtGroupConcentRatioCompanyData));
                    infoList.Add(fx);
                    // The pointer moves by exactly the marshaled structure size, so records must
                    // be packed back to back with no gap between them.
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
