// Stand-in for the outside host framework's plug-in base classes (HSUF.Framework.Core.Plugin).
using System.Windows;
using System.Windows.Controls;
using HSUCF.WPF.Core;

namespace HSUF.Framework.Core.Plugin
{
    /// <summary>
    /// A screen of a plug-in; the host sets IsActivated while it is shown.
    /// </summary>
    public class UfcPluginBase : UserControl
    {
        public bool IsActivated { get; set; }

        public void SetUfcViewModel<T>() where T : new()
        {
            DataContext = new T();
        }
    }

    /// <summary>
    /// A pop-up window of a plug-in; it is its view model's CurrentWindow.
    /// </summary>
    public class UfcWindow : Window
    {
        public void SetUfcViewModel<T>() where T : UfcViewModel, new()
        {
            DataContext = new T { CurrentWindow = this };
        }
    }

    public class UfcViewModel : ViewModelBase
    {
        /// <summary>
        /// What the opener handed to this view model's window.
        /// </summary>
        public object ViewParam { get; set; }

        /// <summary>
        /// The view model that opened this one's window.
        /// </summary>
        public UfcViewModel Parent { get; set; }

        /// <summary>
        /// The window this view model belongs to (typed object, so that a view model loads without WPF).
        /// </summary>
        public object CurrentWindow { get; set; }

        /// <summary>
        /// Creates the window, hands it param and this view model as its parent, and shows it.
        /// </summary>
        public void CreateWindow<TWnd>(object param, bool modal = false) where TWnd : new()
        {
            var window = (Window)(object)new TWnd();
            var viewModel = (UfcViewModel)window.DataContext;
            viewModel.ViewParam = param;
            viewModel.Parent = this;
            if (modal)
                window.ShowDialog();
            else
                window.Show();
        }
    }
}
