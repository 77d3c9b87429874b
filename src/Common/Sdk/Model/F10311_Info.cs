/*
 * Holds one row of the margin-securities concentration query: account, concentration type,
 * exchange, product type, a reverse-repo trading-day flag, the security code and group number, a
 * conversion value, the concentration ratio, the result update date, a delegated unit number and a
 * row count. Each setter writes its private field and then raises a change notification through
 * the base class's RaisePropertyChanged, with a lambda naming the property. Value-type properties
 * start at their defaults (0, 0.0 or the char '\0') until assigned, while the string properties
 * start as null.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    ///融资融券标的证券集中度查询
    /// </summary>
    public class F10311_Info : ObservableObject
    {
        private string _FundAccount;
        ///<summary>
        ///资金账户
        ///</summary>
        public string FundAccount
        {
            get { return _FundAccount; }
            set
            {
                _FundAccount = value;
                RaisePropertyChanged(() => FundAccount);
            }
        }

        private char _ConcRatioType;
        ///<summary>
        ///集中度类型
        ///</summary>
        public char ConcRatioType
        {
            get { return _ConcRatioType; }
            set
            {
                // The type is a single char rather than a string, so an unset type reads as '\0',
                // not as null or empty.
                _ConcRatioType = value;
                RaisePropertyChanged(() => ConcRatioType);
            }
        }

        private string _ExchangeType;
        ///<summary>
        ///交易所代码
        ///</summary>
        public string ExchangeType
        {
            get { return _ExchangeType; }
            set
            {
                _ExchangeType = value;
                RaisePropertyChanged(() => ExchangeType);
            }
        }

        private string _StockType;
        ///<summary>
        ///产品类别
        ///</summary>
        public string StockType
        {
            get { return _StockType; }
            set
            {
                _StockType = value;
                RaisePropertyChanged(() => StockType);
            }
        }

        private char _MarketForwardDateFlag;
        ///<summary>
        ///是否逆回购交易日标志
        ///</summary>
        public char MarketForwardDateFlag
        {
            get { return _MarketForwardDateFlag; }
            set
            {
                // This flag is also stored as one char, and the property keeps whatever character
                // it receives without checking it.
                _MarketForwardDateFlag = value;
                RaisePropertyChanged(() => MarketForwardDateFlag);
            }
        }

        private string _StockCode;
        ///<summary>
        ///标的代码
        ///</summary>
        public string StockCode
        {
            get { return _StockCode; }
            set
            {
                _StockCode = value;
                RaisePropertyChanged(() => StockCode);
            }
        }

        private int _StockgroupNo;
        ///<summary>
        ///分组编号
        ///</summary>
        public int StockgroupNo
        {
            get { return _StockgroupNo; }
            set
            {
                _StockgroupNo = value;
                RaisePropertyChanged(() => StockgroupNo);
            }
        }

        private double _AssurescaleValue;
        ///<summary>
        ///折算值
        ///</summary>
        public double AssurescaleValue
        {
            get { return _AssurescaleValue; }
            set
            {
                // The value is held as a double, so comparisons of computed values should allow
                // for binary floating-point rounding.
                _AssurescaleValue = value;
                RaisePropertyChanged(() => AssurescaleValue);
            }
        }

        private double _StockConcRatio;
        ///<summary>
        ///标的集中度
        ///</summary>
        public double StockConcRatio
        {
            get { return _StockConcRatio; }
            set
            {
                // The setter does no range check, so any double, including NaN or a negative
                // number, is stored and announced as given.
                _StockConcRatio = value;
                RaisePropertyChanged(() => StockConcRatio);
            }
        }

        private uint _ModifyDate;
        ///<summary>
        ///结果更新日期
        ///</summary>
        public uint ModifyDate
        {
            get { return _ModifyDate; }
            set
            {
                // Like the other date fields here, this is an unsigned integer that reads 0 until
                // assigned.
                _ModifyDate = value;
                RaisePropertyChanged(() => ModifyDate);
            }
        }

        private int _CompanyNo;
        ///<summary>
        ///委派单元编号
        ///</summary>
        public int CompanyNo
        {
            get { return _CompanyNo; }
            set
            {
                // The change notification is raised after the store on every assignment, even when
                // the number does not change.
                _CompanyNo = value;
                RaisePropertyChanged(() => CompanyNo);
            }
        }

        private int _RowCount;
        ///<summary>
        ///查询的记录行数
        ///</summary>
        public int RowCount
        {
            get { return _RowCount; }
            set
            {
                // This is a per-row count set by the caller; nothing here ties it to the number of
                // rows actually held.
                _RowCount = value;
                RaisePropertyChanged(() => RowCount);
            }
        }
    }
}
