/*
 * Holds one row of the per-stock ratio threshold summary, with separate financing and
 * securities-lending blocks. Each block carries a ratio, a standard conversion ratio, a status
 * code and an end date. Shared fields add the stock's identity, a modify date, a lending flag and
 * a message flag. As in the per-exchange model, all storage goes through GetValue and SetValue
 * from ViewModelBase, keyed by a lambda that names each property.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    /// <summary>
    /// 个股计算比例阈值汇总
    /// </summary>
    public class F10302_Info : ViewModelBase
    {
        /// <summary>
        /// 交易所类型
        /// </summary>
        public string ExchangeType
        {
            // The type argument is left for the compiler to infer from the lambda's return type,
            // so GetValue(() => ExchangeType) resolves to GetValue<string>.
            get { return GetValue(() => ExchangeType); }
            set { SetValue(() => ExchangeType, value); }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        public string StockCode
        {
            get { return GetValue(() => StockCode); }
            set { SetValue(() => StockCode, value); }
        }

        /// <summary>
        /// 个股类型
        /// </summary>
        public string StockType
        {
            get { return GetValue(() => StockType); }
            set { SetValue(() => StockType, value); }
        }

        /// <summary>
        /// 证券名称
        /// </summary>
        public string StockName
        {
            get { return GetValue(() => StockName); }
            set { SetValue(() => StockName, value); }
        }

        /// <summary>
        /// 融资比例
        /// </summary>
        public double FinRatio
        {
            // All four ratios in this class are double, unlike the decimal collateral ratios of
            // the per-exchange model.
            get { return GetValue(() => FinRatio); }
            set { SetValue(() => FinRatio, value); }
        }

        /// <summary>
        /// 融资标准券折算率
        /// </summary>
        public double FinStdRatio
        {
            // FinStdRatio and SloStdRatio spell out <double> while the neighbouring properties let
            // it be inferred, and both forms resolve to the same generic call.
            get { return GetValue<double>(() => FinStdRatio); }
            set { SetValue<double>(() => FinStdRatio, value); }
        }

        /// <summary>
        /// 融资状态
        /// </summary>
        public char FinStatus
        {
            get { return GetValue(() => FinStatus); }
            set { SetValue(() => FinStatus, value); }
        }

        /// <summary>
        /// 融资截至日期
        /// </summary>
        public int FinEndDate
        {
            // FinEndDate and SloEndDate are int and ModifyDate is double, the same types the
            // per-exchange model uses for its dates.
            get { return GetValue(() => FinEndDate); }
            set { SetValue(() => FinEndDate, value); }
        }

        /// <summary>
        /// 融券比例
        /// </summary>
        public double SloRatio
        {
            get { return GetValue(() => SloRatio); }
            set { SetValue(() => SloRatio, value); }
        }

        /// <summary>
        /// 融券标准券折算率
        /// </summary>
        public double SloStdRatio
        {
            get { return GetValue<double>(() => SloStdRatio); }
            set { SetValue<double>(() => SloStdRatio, value); }
        }

        /// <summary>
        /// 融券状态
        /// </summary>
        public char SloStatus
        {
            get { return GetValue(() => SloStatus); }
            set { SetValue(() => SloStatus, value); }
        }

        /// <summary>
        /// 融券截至日期
        /// </summary>
        public int SloEndDate
        {
            get { return GetValue(() => SloEndDate); }
            set { SetValue(() => SloEndDate, value); }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        public double ModifyDate
        {
            get { return GetValue(() => ModifyDate); }
            set { SetValue(() => ModifyDate, value); }
        }

        /// <summary>
        /// 融券补逆回购标志
        /// </summary>
        public char SloLackFlag
        {
            // SloLackFlag is a char code left uninterpreted here, like the two status fields.
            get { return GetValue(() => SloLackFlag); }
            set { SetValue(() => SloLackFlag, value); }
        }

        /// <summary>
        /// 提示
        /// </summary>
        public bool Msgflag
        {
            get { return GetValue(() => Msgflag); }
            set { SetValue(() => Msgflag, value); }
        }

        /// <summary>
        /// OrderNo is an undocumented int stored like the other properties and assigned nowhere in
        /// this class.
        /// </summary>
        public int OrderNo
        {
            get { return GetValue(() => OrderNo); }
            set { SetValue(() => OrderNo, value); }
        }

        /// <summary>
        /// The empty constructor sets no property, leaving each one to be filled through its
        /// setter.
        /// </summary>
        public F10302_Info()
        {
        }
    }
}
