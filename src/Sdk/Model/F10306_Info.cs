/*
 * Carries an exchange type and fare subtype as strings; unlike in F10303_Info, FareSubType here is
 * a string, not a char.
 */
using HSUCF.WPF.Core;

namespace OBLELIN.CrdtArg.Sdk.Model
{
  public class F10306_Info :ViewModelBase
  {
    public string ExchangeType
    {
      get { return GetValue(() => ExchangeType); }
      set { SetValue(() => ExchangeType, value); }
    }

    public string FareSubType
    {
      get { return GetValue(() => FareSubType); }
      set { SetValue(() => FareSubType, value); }
    }
  }
}
