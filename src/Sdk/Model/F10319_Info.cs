/*
 * ClientRights lives in a backing field, and each assignment calls RaisePropertyChanged without
 * comparing against the old value.
 */
using HSUCF.WPF.Core;
using System.Windows.Controls;
using HSUCF.WPF.Controls;

namespace OBLELIN.CrdtArg.Sdk.Model
{
  public class F10319_Info:ObservableObject
  {
    private string clientRights;
    public string ClientRights
    {
      get { return clientRights; }
      set { clientRights = value; RaisePropertyChanged(() => ClientRights); }
    }
  }
}
