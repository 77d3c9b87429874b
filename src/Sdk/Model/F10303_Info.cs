/*
 * Holds one transfer-fare setting as bindable properties. Every getter and setter hands storage to
 * the base class's GetValue and SetValue, keyed by the property that the lambda names.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Sdk.Model
{
  public class F10303_Info : ViewModelBase
  {
    public string ExchangeType
    {
      get { return GetValue(() => ExchangeType); }
      set
      {
        SetValue(() => ExchangeType, value);
      }
    }

    /// <summary>
    /// 转让费类型
    /// </summary>
    public char FareSubType
    {
      get { return GetValue(() => FareSubType); }
      set
      {
        SetValue(() => FareSubType, value);
      }
    }

    /// <summary>
    /// 转让费类型中文显示
    /// </summary>
    public string FareSubTypeStr
    {
      // Nothing here derives this text from FareSubType, so the two are set separately and can
      // disagree.
      get { return GetValue(() => FareSubTypeStr); }
      set
      {
        SetValue(() => FareSubTypeStr, value);
      }
    }

    /// <summary>
    /// 买 交易系数1
    /// </summary>
    public double TransferFare1
    {
      // No range check is made here on either coefficient, and neither coefficient is computed
      // from the other.
      get { return GetValue(() => TransferFare1); }
      set
      {
        SetValue(() => TransferFare1, value);
      }
    }

    /// <summary>
    /// 卖 交易系数2
    /// </summary>
    public double TransferFare2
    {
      get { return GetValue(() => TransferFare2); }
      set
      {
        SetValue(() => TransferFare2, value);
      }
    }


  }
}
