/*
 * Code-behind that attaches an AssureCodeVM to the window and runs its LoadedCommand, with no
 * parameter, once the window has loaded.
 */
using HSUF.Framework;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// AssureCodeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AssureCodeWnd
    {
        public AssureCodeWnd()
        {
            InitializeComponent();
            // Window_Loaded reads this view model back from DataContext.
            this.SetUfcViewModel<AssureCodeVM>();
        }

        /// <summary>
        /// 加载时执行 LoadedCommand
        /// </summary>
        void Window_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as AssureCodeVM).LoadedCommand.Execute(null);
        }
    }
}
