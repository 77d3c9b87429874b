using System;
using System.Runtime.InteropServices;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    /// CRDT组合还券比例表 功能代码: F10309
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi), Serializable]
    public struct CrdtPackageTempletData
    {
        /// <summary>
        /// 包编号
        /// </summary>
        public int PackageNo;
        /// <summary>
        /// 包名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
        public string PackageName;
        /// <summary>
        /// 包种类
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string PackageKindStr;
        /// <summary>
        /// 最大负债金额
        /// </summary>
        public double MaxDebitBalance;
        /// <summary>
        /// 最小负债金额
        /// </summary>
        public double MinDebitBalance;
        /// <summary>
        /// 用来统计记录数的变量
        /// </summary>
        public int RowCount;
    }
}
