/*
 * Holds one row of the securities-group composition query. It pairs a group's number and name with
 * one member's exchange, code and product type. It also carries the group's last modification
 * date, a previous-day cleared group number kept as text, and a row count. Every property follows
 * the same pattern: the setter writes its private field and only then calls RaisePropertyChanged
 * with a lambda naming that property, so any notification sees the stored value.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    ///证券分组成分查询
    /// </summary>
    public class F10310_Info : ObservableObject
    {
        private int _StockgroupNo;
        ///<summary>
        ///分组编号
        ///</summary>
        public int StockgroupNo
        {
            get { return _StockgroupNo; }
            set
            {
                // A notification follows every assignment, including one that repeats the current
                // value.
                _StockgroupNo = value;
                RaisePropertyChanged(() => StockgroupNo);
            }
        }

        private string _StockgroupName;
        ///<summary>
        ///分组名称
        ///</summary>
        public string StockgroupName
        {
            get { return _StockgroupName; }
            set
            {
                _StockgroupName = value;
                RaisePropertyChanged(() => StockgroupName);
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

        private uint _ModifyDate;
        ///<summary>
        ///分组最后修改日期
        ///</summary>
        public uint ModifyDate
        {
            get { return _ModifyDate; }
            set
            {
                // This date is kept as an unsigned integer and reads 0 until a value is assigned.
                _ModifyDate = value;
                RaisePropertyChanged(() => ModifyDate);
            }
        }

        private string _RemoveStockgroupNoStr;
        ///<summary>
        ///上日清理分组编号
        ///</summary>
        public string RemoveStockgroupNoStr
        {
            get { return _RemoveStockgroupNoStr; }
            set
            {
                // Unlike StockgroupNo this is a string, so it is null when never set, while
                // StockgroupNo defaults to 0.
                _RemoveStockgroupNoStr = value;
                RaisePropertyChanged(() => RemoveStockgroupNoStr);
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
                // RowCount sits on each row object rather than on a collection, so every row
                // carries its own copy of whatever count the caller assigns.
                _RowCount = value;
                RaisePropertyChanged(() => RowCount);
            }
        }
    }
}
