/*
 * Carries an exchange type and stock type pair as string properties stored through the base
 * class's GetValue and SetValue.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Sdk.Model
{
  public class F10305_Info :ViewModelBase
  {
    public string ExchangeType
    {
      get { return GetValue(() => ExchangeType); }
      set { SetValue(() => ExchangeType, value); }
    }
    public string StockType
    {
      get { return GetValue(() => StockType); }
      set { SetValue(() => StockType, value); }
    }
  }
}
