/*
 * Holds one credit-level setting, made up of an organisation flag, a credit level and the
 * financing and securities-lending ratios. Each value is stored through the base class's GetValue
 * and SetValue.
 */
using System.Windows.Controls;

using HSUCF.WPF.Core;
using HSUCF.WPF.Controls;

namespace OBLELIN.CrdtArg.Sdk.Model
{
  public class F10304_Info:ViewModelBase
  {
    /// <summary>
    /// 机构标志
    /// </summary>
    public char OrganFlag
    {
      get { return GetValue(() => OrganFlag); }
      set   {   SetValue(() => OrganFlag, value);}
    }

    /// <summary>
    /// 授信级别
    /// </summary>
    public string CrdtLevel
    {
      get { return GetValue(() => CrdtLevel); }
      set
      {
        SetValue(() => CrdtLevel, value);
      }
    }

    /// <summary>
    /// 融资比例
    /// </summary>
    public decimal FinRatio
    {
      // Both ratios are decimal and are checked here neither against a range nor against each
      // other.
      get { return GetValue(() => FinRatio); }
      set   {   SetValue(() => FinRatio, value);}
    }

    /// <summary>
    /// 融券比例
    /// </summary>
    public decimal SloRatio
    {
      get { return GetValue(() => SloRatio); }
      set
      {
        SetValue(() => SloRatio, value);
      }
    }
  }
}
