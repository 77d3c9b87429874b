/*
 * Attaches a CrdtSpecialBusiDateQryVM and relays two events to it. Unlike the other query views
 * here, loading runs PluginLoadedCommand with a null parameter instead of the view.
 */
using HSUF.Framework;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtSpecialBusiDateQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtSpecialBusiDateQryView
    {
        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtSpecialBusiDateQryView()
        {
            InitializeComponent();
            // Both handlers cast DataContext to this type.
            SetUfcViewModel<CrdtSpecialBusiDateQryVM>();
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtSpecialBusiDateQryVM).PluginLoadedCommand.Execute(null);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // The drop-down state or keyboard focus separates a selection the user makes from one
            // assigned by code, and the latter runs nothing.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtSpecialBusiDateQryVM).CoreChangedCommand.Execute(null);
        }
    }
}
