/*
 * Parser sets the error state and, on success, unmarshals a single TcpUnderlyCodeModInfo straight
 * from the start of the raw bytes and stores it in Info. No message or business header is stripped
 * first. F10319Response always ends up pointing at the instance itself.
 */
using System;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Utility;
using OBLELIN.CrdtArg.Sdk.Model;

namespace OBLELIN.CrdtArg.Sdk.Response
{
    /// <summary>
    /// 单证查询响应。
    /// Tcp服务器的响应内容。
    /// </summary>
    public class F10319_Response : TcpBaseResponse
    {
        public F10319_Response F10319Response { get; set; }
        public TcpUnderlyCodeModInfo Info{get; set;}

        /// <summary>
        /// Info holds a freshly constructed value until a successful parse replaces it; an error
        /// reply leaves it as it is.
        /// </summary>
        public F10319_Response()
        {
            Info = new TcpUnderlyCodeModInfo();
        }

        /// <summary>
        ///     解析Tcp服务端返回响应。
        /// </summary>
        /// <param name="ar">结果字节数组数据</param>
        public override void Parser(byte[] ar)
        {
            //如果不是错误响应，继续解析成功响应。
            SetIsErrorAndErrorMessage(ar);
            if (!IsError)
            {
                var infos = this.ReadData(ar, 1);
                Info = infos;
            }
            F10319Response = this;
        }

        /// <summary>
        ///     根据协议返回数据包数包数据组。
        /// </summary>
        /// <param name="ar">结果响应数据</param>
        /// <param name="count">包信息</param>
        public TcpUnderlyCodeModInfo ReadData(byte[] ar, int count)
        {
            var info = new TcpUnderlyCodeModInfo();
            // Parser passes a count of 1. That becomes 0 when ar is shorter than one record, so
            // the loop is skipped and the value constructed in the first line is returned.
            count = Math.Max(0, Math.Min(count, ar.Length / Marshal.SizeOf(typeof(TcpUnderlyCodeModInfo))));
            var size = Marshal.SizeOf(typeof(TcpUnderlyCodeModInfo))*count;
            var pnt = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TcpUnderlyCodeModInfo))*count);
            Marshal.Copy(ar, 0, pnt, size); //拷贝
            var ip = pnt;
            try
            {
                for (var i = 0; i < count; i++)
                {
                    // Each pass overwrites info, so with a count above 1 only the last record read
                    // would be returned.
                    info = (TcpUnderlyCodeModInfo) Marshal.PtrToStructure(pnt, typeof(TcpUnderlyCodeModInfo));
                    pnt = new IntPtr(pnt.ToInt64()
                                     + Marshal.SizeOf(typeof(TcpUnderlyCodeModInfo)));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(ip);
            }
            return info;
        }
    
    }
}
