using System;
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    /// 按照数据库表来对应, CRDT证券分组表
    /// BIT_CrdtStockGroup
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi), Serializable]
    public struct CrdtStockGroupData
    {
        /// <summary>
        /// 证券组号
        /// </summary>
        public int StockgroupNo;
        /// <summary>
        ///  名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
        public string StockgroupName;
        /// <summary>
        /// 交易市场
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ExchangeType;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string StockCode;
        /// <summary>
        /// 证券类型
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string StockType;
        /// <summary>
        /// 修改日期
        /// </summary>
        public uint ModifyDate;
        /// <summary>
        /// 担保变价调整证券组
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2001)]
        public string RemoveStockgroupNoStr;
        /// <summary>
        /// 用来统计记录数的变量
        /// </summary>
        public int RowCount;
    }
}
