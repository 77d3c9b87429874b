/*
 * Turns a raw TCP reply into a list of COblelinUnderlycodeRsp records. On a non-error reply,
 * Parser drops the message header, reads and drops the BizRspHeader, and passes the rest to
 * ReadData with the header's record count. It then stores that count, the position sequence number
 * and the flags in instance fields together with the list. F10302Response refers back to the
 * instance whichever branch runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Utility;
using OBLELIN.CrdtArg.Sdk.Model;

namespace OBLELIN.CrdtArg.Sdk.Response
{
    /// <summary>
    /// 标的证券查询响应。
    /// Tcp服务器的响应内容
    /// </summary>
    public class F10302_Response : TcpBaseResponse
    {
        /// <summary>
        /// 包数据信息个数
        /// </summary>
        public int ResponseCount = 0;
        public Int64 RspPosStr = 0;
        public sbyte uFlags = 0;

        public F10302_Response F10302Response;
        public List<COblelinUnderlycodeRsp> InfoList { get; set; }

        /// <summary>
        /// InfoList begins empty, so callers see an empty list rather than null before parsing or
        /// after an error reply.
        /// </summary>
        public F10302_Response()
        {
            InfoList = new List<COblelinUnderlycodeRsp>();
        }

        /// <summary>
        /// 解析Tcp服务端返回响应。
        /// </summary>
        /// <param name="ar">结果字节数组数据</param>
        public override void Parser(byte[] ar)
        {
            // Comes before the IsError test, which decides whether the success path runs.
            this.SetIsErrorAndErrorMessage(ar);

            //如果返回报错。
            if (IsError)
            {
                var error = StructUtil.BytesToStruct<TcpError>(ar);
            }
            else
            {
                //去除固定头。



                //共有倍数数据。
                var ret = this.FilterMsgHeader(ar);

                var rsph = StructUtil.BytesToStruct<BizRspHeader>(ret);

                //读取数据包数据信息
                var data = this.FilterBizHeader<BizRspHeader>(ret, rsph);

                var infos = this.ReadData(data, rsph.uResponseStructCount);

                // These belong to this instance, so the paging position and flags are those of
                // the reply it parsed.
                ResponseCount = rsph.uResponseStructCount;
                RspPosStr = rsph.szPositionSequenceNumber;
                uFlags = rsph.uFlags;
                InfoList = infos;
            }
            this.F10302Response = this;
        }

        /// <summary>
        /// 根据协议返回数据包数包数据组。
        /// </summary>
        /// <param name="ar">结果响应数据</param>
        /// <param name="count">包信息</param>
        public List<COblelinUnderlycodeRsp> ReadData(byte[] ar, int count)
        {
            var infos = new List<COblelinUnderlycodeRsp>();

            // Clamps the claimed count to the number of complete records in ar. For example, with
            // 80-byte records, 170 bytes and a claim of 3, count becomes 2 and 160 bytes are
            // copied; a trailing partial record is ignored.
            count = Math.Max(0, Math.Min(count, ar.Length / Marshal.SizeOf(typeof(COblelinUnderlycodeRsp))));
            var size = Marshal.SizeOf(typeof(COblelinUnderlycodeRsp))*count;
            var pnt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COblelinUnderlycodeRsp))*count);
            Marshal.Copy(ar, 0, pnt, size); //拷贝
            // The loop advances pnt, so the original address is saved here for the release in
            // finally.
            var ip = pnt;
            try
            {
                for (var i = 0; i < count; i++)
                {
                    var info = (COblelinUnderlycodeRsp) Marshal.PtrToStructure(pnt, typeof(COblelinUnderlycodeRsp));
                    infos.Add(info);
                    // Steps to the next record by the structure's marshalled size, matching the
                    // packed layout that was copied in.
                    pnt = new IntPtr(pnt.ToInt64()
                                     + Marshal.SizeOf(typeof(COblelinUnderlycodeRsp)));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ip);
            }
            return infos;
        }
    }
}
