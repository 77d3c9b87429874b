/*
 * Binds a CrdtPackageTempletQryVM to this view and relays the load event and user-made core
 * changes to its PluginLoadedCommand and CoreChangedCommand.
 */
using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtPackageTempletQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtPackageTempletQryView 
    {
        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtPackageTempletQryView()
        {
            InitializeComponent();
            // The handlers read this view model back through DataContext.
            SetUfcViewModel<CrdtPackageTempletQryVM>();
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtPackageTempletQryVM).PluginLoadedCommand.Execute(this);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // A change counts as the user's only while the drop-down is open or the combo box has
            // keyboard focus; at any other time no command runs.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtPackageTempletQryVM).CoreChangedCommand.Execute(null);
        }
    }
}
