/*
 * Connects a CrdtStkConcentRatioCompanyQryVM to this view. On load the view passes itself to
 * PluginLoadedCommand, and a core chosen by the user triggers CoreChangedCommand without a
 * parameter.
 */
using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtStkConcentRatioCompanyQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtStkConcentRatioCompanyQryView
    {

        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtStkConcentRatioCompanyQryView()
        {
            InitializeComponent();
            // Handlers expect DataContext to be this view model.
            SetUfcViewModel<CrdtStkConcentRatioCompanyQryVM>();
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtStkConcentRatioCompanyQryVM).PluginLoadedCommand.Execute(this);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // A selection counts as the user's when the drop-down is open or the combo box holds
            // keyboard focus; a selection from code at any other time passes without a command.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtStkConcentRatioCompanyQryVM).CoreChangedCommand.Execute(null);
        }
    }
}
