/*
 * Code-behind that attaches an UnderlyCodeVM to this window and runs its LoadedCommand, with no
 * parameter, after the window has loaded.
 */
using HSUF.Framework;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// UnderlyCodeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class UnderlyCodeWnd
    {
        public UnderlyCodeWnd()
        {
            InitializeComponent();
            // Window_Loaded obtains this view model from DataContext.
            this.SetUfcViewModel<UnderlyCodeVM>();
        }

        /// <summary>
        /// 加载时执行 LoadedCommand
        /// </summary>
        void Window_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as UnderlyCodeVM).LoadedCommand.Execute(null);
        }
    }
}
