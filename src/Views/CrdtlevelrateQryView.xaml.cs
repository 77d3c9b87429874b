/*
 * Attaches a CrdtlevelrateQryVM and forwards two things to its commands: the load event, with the
 * view as parameter, and core changes the user makes.
 */
using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtlevelrateQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtlevelrateQryView
    {


        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtlevelrateQryView()
        {
            InitializeComponent();
            // Handlers cast DataContext back to this type.
            SetUfcViewModel<CrdtlevelrateQryVM>();
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtlevelrateQryVM).PluginLoadedCommand.Execute(this);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // An open drop-down or focus inside the combo box is taken as the sign of a user's
            // choice; otherwise no command runs.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtlevelrateQryVM).CoreChangedCommand.Execute(null);
        }
    }
}
