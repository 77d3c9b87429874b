using System;
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    /// CRDT证券集中度公司级表
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi), Serializable]
    public struct CrdtStkConcentRatioCompanyData
    {
        /// <summary>
        /// 资金账户
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
        public string FundAccount;
        /// <summary>
        /// 比例类型
        /// </summary>
        public char ConcRatioType;
        /// <summary>
        /// 交易市场
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ExchangeType;
        /// <summary>
        /// 证券类型
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string StockType;
        /// <summary>
        /// 考虑期货净值标志
        /// </summary>
        public char MarketForwardDateFlag;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public string StockCode;
        /// <summary>
        /// 证券组号
        /// </summary>
        public int StockgroupNo;
        /// <summary>
        /// 担保物价值
        /// </summary>
        public double AssurescaleValue;
        /// <summary>
        /// 证券集中度
        /// </summary>
        public double StockConcRatio;
        /// <summary>
        /// 修改日期
        /// </summary>
        public uint ModifyDate;
        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyNo;
        /// <summary>
        /// 用来统计记录数的变量
        /// </summary>
        public int RowCount;
    }
}
