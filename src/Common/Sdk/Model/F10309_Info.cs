/*
 * Holds one row of the initialization-date query: an unsigned date and a string date type. Each
 * setter stores its field and then raises a change notification through the base class.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    /// <summary>
    ///初始化日期查询
    /// </summary>
    public class F10309_Info : ObservableObject
    {
        private uint _InitDate;
        ///<summary>
        ///日期
        ///</summary>
        public uint InitDate
        {
            get { return _InitDate; }
            set
            {
                // InitDate stays 0 until a value is assigned.
                _InitDate = value;
                RaisePropertyChanged(() => InitDate);
            }
        }

        private string _DateType;
        ///<summary>
        ///日期类型
        ///</summary>
        public string DateType
        {
            get { return _DateType; }
            set
            {
                _DateType = value;
                RaisePropertyChanged(() => DateType);
            }
        }
    }
}
