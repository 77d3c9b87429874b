/*
 * Holds ten values as observable properties, each backed by a private field of the same name in
 * camel case. Every setter stores the new value first and then calls the base class's
 * RaisePropertyChanged with a lambda naming that property, so anything reading the property on
 * notification sees the new value. The setters do no validation and no equality check, so
 * assigning the same value again still calls RaisePropertyChanged.
 */
using System;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    public class F10312_Info : HSUCF.WPF.Core.ObservableObject
    {
        public String FundAccount
        {
            get
            {
                return fundAccount;
            }
            set
            {
                this.fundAccount = value;
                // Passing the property as a lambda rather than a string lets the compiler check
                // the name, so renaming the property cannot leave a stale name in the
                // notification.
                this.RaisePropertyChanged(() => FundAccount);
            }
        }
        private String fundAccount;

        /// <summary>
        /// A single char, so a code of more than one character cannot be stored here; a new
        /// instance holds '\0' until it is set.
        /// </summary>
        public char ConcRatioType
        {
            get
            {
                return concRatioType;
            }
            set
            {
                this.concRatioType = value;
                this.RaisePropertyChanged(() => ConcRatioType);
            }
        }
        private char concRatioType;

        public String StockType
        {
            get
            {
                return stockType;
            }
            set
            {
                this.stockType = value;
                this.RaisePropertyChanged(() => StockType);
            }
        }

        private String stockType;

        public Int32 StockgroupNo
        {
            get
            {
                return stockgroupNo;
            }
            set
            {
                this.stockgroupNo = value;
                this.RaisePropertyChanged(() => StockgroupNo);
            }
        }
        private Int32 stockgroupNo;

        /// <summary>
        /// Stored as double, so a decimal value such as 0.1 is held only approximately and should
        /// not be compared for exact equality.
        /// </summary>
        public double AssurescaleValue
        {
            get
            {
                return assurescaleValue;
            }
            set
            {
                this.assurescaleValue = value;
                this.RaisePropertyChanged(() => AssurescaleValue);
            }
        }

        private double assurescaleValue;

        public char MarketForwardDateFlag
        {
            get
            {
                return marketForwardDateFlag;
            }
            set
            {
                this.marketForwardDateFlag = value;
                this.RaisePropertyChanged(() => MarketForwardDateFlag);
            }
        }
        private char marketForwardDateFlag;

        /// <summary>
        /// Kept as a plain unsigned number with no format of its own; a new instance reports 0,
        /// which the type cannot tell apart from a value that was set to 0.
        /// </summary>
        public uint MarketForwardDate
        {
            get
            {
                return marketForwardDate;
            }
            set
            {
                this.marketForwardDate = value;
                this.RaisePropertyChanged(() => MarketForwardDate);
            }
        }
        private uint marketForwardDate;

        public double GroupConcentRatio
        {
            get
            {
                return groupConcentRatio;
            }
            set
            {
                this.groupConcentRatio = value;
                this.RaisePropertyChanged(() => GroupConcentRatio);
            }
        }
        private double groupConcentRatio;

        public uint ModifyDate
        {
            get
            {
                return modifyDate;
            }
            set
            {
                this.modifyDate = value;
                this.RaisePropertyChanged(() => ModifyDate);
            }
        }
        private uint modifyDate;

        /// <summary>
        /// An ordinary settable value: nothing in this class keeps it in step with any collection,
        /// so whoever fills the object must set it.
        /// </summary>
        public Int32 RowCount
        {
            get
            {
                return rowCount;
            }
            set
            {
                this.rowCount = value;
                this.RaisePropertyChanged(() => RowCount);
            }
        }

        private Int32 rowCount;
    }
}
