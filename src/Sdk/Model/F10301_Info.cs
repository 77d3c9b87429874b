/*
 * Holds one row of per-stock ratio threshold settings kept by exchange type. Each row carries
 * exchange, stock code, type and name, two decimal collateral ratios, status and flag codes, issue
 * and circulating amounts, a fair price, two dates, a remark and a message flag. Every property
 * hands its storage to GetValue and SetValue inherited from ViewModelBase. Each call passes a
 * lambda that refers to the property itself, so the class declares no fields of its own.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Sdk.Model
{
    /// <summary>
    ///个股计算比例按交易所类型阈值维护
    /// </summary>
    public class F10301_Info : ViewModelBase
    {
        /// <summary>
        /// 交易所类型
        /// </summary>
        public string ExchangeType
        {
            // The explicit type argument matches the property type, and both accessors pass the
            // same lambda naming the property rather than a string.
            get { return GetValue<string>(() => ExchangeType); }
            set { SetValue(() => ExchangeType, value); }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        public string StockCode
        {
            get { return GetValue<string>(() => StockCode); }
            set { SetValue(() => StockCode, value); }
        }

        /// <summary>
        /// 个股类型
        /// </summary>
        public string StockType
        {
            get { return GetValue<string>(() => StockType); }
            set { SetValue(() => StockType, value); }
        }

        /// <summary>
        /// 证券名称
        /// </summary>
        public string StockName
        {
            get { return GetValue<string>(() => StockName); }
            set { SetValue(() => StockName, value); }
        }

        /// <summary>
        /// 担保物折算率
        /// </summary>
        public decimal AssureStdRatio
        {
            // Both collateral ratios are decimal here, while the summary model holds its ratios as
            // double, so moving a value from this class into that one needs an explicit cast.
            get { return GetValue<decimal>(() => AssureStdRatio); }
            set { SetValue(() => AssureStdRatio, value); }
        }

        /// <summary>
        /// 担保券折算率
        /// </summary>
        public decimal AssureRatio
        {
            get { return GetValue<decimal>(() => AssureRatio); }
            set { SetValue(() => AssureRatio, value); }
        }

        /// <summary>
        /// 担保物状态
        /// </summary>
        public char AssureStatus
        {
            // Status and flag values are single char codes that this class neither checks nor
            // interprets.
            get { return GetValue<char>(() => AssureStatus); }
            set { SetValue(() => AssureStatus, value); }
        }

        /// <summary>
        /// 发行量
        /// </summary>
        public double CapitalAmount
        {
            // Issue and circulating amounts are double rather than an integer type, and no range
            // or sign check is applied to them.
            get { return GetValue<double>(() => CapitalAmount); }
            set { SetValue(() => CapitalAmount, value); }
        }

        /// <summary>
        /// 流通量
        /// </summary>
        public double CirculateAmount
        {
            get { return GetValue<double>(() => CirculateAmount); }
            set { SetValue(() => CirculateAmount, value); }
        }

        /// <summary>
        /// 公允价格标识
        /// </summary>
        public char FairPriceFlag
        {
            get { return GetValue<char>(() => FairPriceFlag); }
            set { SetValue(() => FairPriceFlag, value); }
        }

        /// <summary>
        /// 公允价格
        /// </summary>
        public decimal FairPrice
        {
            get { return GetValue<decimal>(() => FairPrice); }
            set { SetValue(() => FairPrice, value); }
        }

        /// <summary>
        /// 截至日期
        /// </summary>
        public int EndDate
        {
            // EndDate is an int while ModifyDate below is a double, and neither gets any format or
            // range check here.
            get { return GetValue<int>(() => EndDate); }
            set { SetValue(() => EndDate, value); }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        public double ModifyDate
        {
            get { return GetValue<double>(() => ModifyDate); }
            set { SetValue(() => ModifyDate, value); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return GetValue<string>(() => Remark); }
            set { SetValue(() => Remark, value); }
        }

        /// <summary>
        /// 提示
        /// </summary>
        public bool Msgflag
        {
            get { return GetValue<bool>(() => Msgflag); }
            set { SetValue(() => Msgflag, value); }
        }

        /// <summary>
        /// 融券卖出标志
        /// </summary>
        public char SloSellbuyStatus
        {
            get { return GetValue<char>(() => SloSellbuyStatus); }
            set { SetValue(() => SloSellbuyStatus, value); }
        }

        /// <summary>
        /// OrderNo has no summary but is stored the same way as the documented properties, and
        /// nothing in this class assigns it.
        /// </summary>
        public int OrderNo
        {
            get { return GetValue<int>(() => OrderNo); }
            set { SetValue(() => OrderNo, value); }
        }

        /// <summary>
        /// The constructor sets no property, so each value comes from later assignments through the
        /// setters or from whatever GetValue returns for a property never set.
        /// </summary>
        public F10301_Info()
        {
        }
    }
}
