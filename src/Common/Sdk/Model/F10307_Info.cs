/*
 * Holds one row of the contract-variety query result as four string properties, each backed by a
 * private field. Every setter stores the value and then calls the base class's
 * RaisePropertyChanged with a lambda that names the property, so the base class can report each
 * assignment.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    ///合约品种查询
    /// </summary>
    public class F10307_Info : ObservableObject
    {
        private string _StockType;
        ///<summary>
        ///产品类别
        ///</summary>
        public string StockType
        {
            get { return _StockType; }
            set
            {
                // The field is written before the notification is raised, so a handler that reads
                // StockType sees the new value. The call is made even when the assigned value
                // equals the current one.
                _StockType = value;
                RaisePropertyChanged(() => StockType);
            }
        }

        private string _StockName;
        ///<summary>
        ///合约名称
        ///</summary>
        public string StockName
        {
            get { return _StockName; }
            set
            {
                _StockName = value;
                RaisePropertyChanged(() => StockName);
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
    }
}
