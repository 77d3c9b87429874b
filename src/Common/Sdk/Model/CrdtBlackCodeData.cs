using System;
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    /// CRDT黑名单证券表 功能 F10315(F10316，F10317)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi), Serializable]
    public struct CrdtBlackCodeData
    {
        /// <summary>
        /// 证券类型
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string StockType;
        /// <summary>
        /// 证券名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string StockName;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string StockCode;
        /// <summary>
        /// 交易市场
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ExchangeType;
        /// <summary>
        /// 用来统计记录数的变量
        /// </summary>
        public int RowCount;
    }
}
