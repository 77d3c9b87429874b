/*
 * Relays this view's load event and user-driven core changes to a CrdtStockGroupQryVM, passing the
 * view itself to PluginLoadedCommand and no parameter to CoreChangedCommand.
 */
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;
using System.Windows.Controls;
using HSUF.Framework;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtStockGroupQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtStockGroupQryView
    {

        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtStockGroupQryView()
        {
            InitializeComponent();
            // Handlers reach this view model by casting DataContext.
            SetUfcViewModel<CrdtStockGroupQryVM>();
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtStockGroupQryVM).PluginLoadedCommand.Execute(this);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // Requiring an open drop-down or keyboard focus in the combo box lets only a change
            // the user makes reach CoreChangedCommand.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtStockGroupQryVM).CoreChangedCommand.Execute(null);
        }
    }
}
