/*
 * The CrdtCashInfoQryView partial class attaches a CrdtTransferfareQryVM and forwards to it the
 * load event, user-made core changes and tree selection. The tree handler passes the newly
 * selected node as an OblelinTreeModel, or null when the node is of another type or the selection
 * is cleared.
 */
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;
using System.Windows.Controls;
using OBLELIN.Domain.Models;
using HSUF.Framework;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtCashInfoQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtCashInfoQryView
    {
        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtCashInfoQryView()
        {
            InitializeComponent();
            // Every handler casts DataContext to CrdtTransferfareQryVM.
            SetUfcViewModel<CrdtTransferfareQryVM>();
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtTransferfareQryVM).PluginLoadedCommand.Execute(this);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // An open drop-down or keyboard focus within the combo box marks a change the user
            // made; other changes run no command.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtTransferfareQryVM).CoreChangedCommand.Execute(null);
        }

        /// <summary>
        /// 选中树节点时执行 OblelinTreeSelectCommand
        /// </summary>
        void TreeUnderlycode_SelectedItemChanged(object o, RoutedPropertyChangedEventArgs<object> x)
        {
            (this.DataContext as CrdtTransferfareQryVM).OblelinTreeSelectCommand.Execute(x.NewValue as OblelinTreeModel);
        }
    }
}
