// Stand-in for the outside control library HSUCF.WPF.Controls: each control is the plain WPF
// control its name says.
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace HSUCF.WPF.Controls
{
    public class HsButton : Button { }

    public class HsComboBox : ComboBox { }

    public class HsDataGrid : DataGrid { }

    public class HsTreeView : TreeView { }

    /// <summary>
    /// A list of sections (ListBox); SelectedItemsChanged is raised when its selection changes,
    /// before SelectionChanged.
    /// </summary>
    public class HsAccordion : ListBox
    {
        public event NotifyCollectionChangedEventHandler SelectedItemsChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            SelectedItemsChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            base.OnSelectionChanged(e);
        }
    }

    public static class HsMessageBox
    {
        public static void Show(string message)
        {
            MessageBox.Show(message);
        }

        /// <summary>
        /// isInfo shows the message with the information icon.
        /// </summary>
        public static void Show(string message, bool isInfo)
        {
            MessageBox.Show(message, "", MessageBoxButton.OK, isInfo ? MessageBoxImage.Information : MessageBoxImage.None);
        }

        public static void Show(Window owner, string message, bool isInfo)
        {
            MessageBox.Show(owner, message, "", MessageBoxButton.OK, isInfo ? MessageBoxImage.Information : MessageBoxImage.None);
        }
    }
}
