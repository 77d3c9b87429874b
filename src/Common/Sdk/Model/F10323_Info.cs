/*
 * Holds one package record with five observable properties: a number, a name, a kind kept as text,
 * and upper and lower debit balances. Each setter stores the value in its private field and then
 * calls the base class's RaisePropertyChanged with a lambda for that property.
 */
using System;

namespace OBLELIN.CrdtArg.Common.Sdk.Model
{
    public class F10323_Info : HSUCF.WPF.Core.ObservableObject
    {
        public Int32 PackageNo
        {
            get
            {
                return packageNo;
            }
            set
            {
                this.packageNo = value;
                this.RaisePropertyChanged(() => PackageNo);
            }
        }

        private Int32 packageNo;

        public String PackageName
        {
            get
            {
                return packageName;
            }
            set
            {
                this.packageName = value;
                this.RaisePropertyChanged(() => PackageName);
            }
        }

        private String packageName;

        /// <summary>
        /// The kind is held as a free string, with no conversion and no check against a fixed set
        /// of values.
        /// </summary>
        public String PackageKindStr
        {
            get
            {
                return packageKindStr;
            }
            set
            {
                this.packageKindStr = value;
                this.RaisePropertyChanged(() => PackageKindStr);
            }
        }

        private String packageKindStr;

        public double MaxDebitBalance
        {
            get
            {
                return maxDebitBalance;
            }
            set
            {
                this.maxDebitBalance = value;
                this.RaisePropertyChanged(() => MaxDebitBalance);
            }
        }

        private double maxDebitBalance;

        /// <summary>
        /// The two balance setters are independent: nothing here keeps MinDebitBalance at or below
        /// MaxDebitBalance, and each setter raises only its own notification.
        /// </summary>
        public double MinDebitBalance
        {
            get
            {
                return minDebitBalance;
            }
            set
            {
                this.minDebitBalance = value;
                this.RaisePropertyChanged(() => MinDebitBalance);
            }
        }

        private double minDebitBalance;
    }
}
