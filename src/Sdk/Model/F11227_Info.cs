/*
 * Carries an exchange type and stock type as string properties, with storage delegated to the base
 * class's GetValue and SetValue.
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Sdk.Model
{
  public class F11227_Info : ViewModelBase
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
