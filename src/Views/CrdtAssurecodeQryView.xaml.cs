/*
 * Forwards this query view's UI events to a CrdtAssurecodeQryVM that the constructor attaches and
 * each handler reads back from DataContext. Choosing a market in the accordion both sets
 * ExchangeTypeSelectedItem and runs ParentItemSelectedCommand. Clicking a category runs
 * ItemSelectedCommand, double-clicking a grid row hands that row to ShowAssurecodeMod, and loading
 * passes the view itself to PluginLoadedCommand.
 */
using HSUF.Framework;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OBLELIN.Domain.Models;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtAssurecodeQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtAssurecodeQryView
    {
        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtAssurecodeQryView()
        {
            InitializeComponent();
            this.SetUfcViewModel<CrdtAssurecodeQryVM>();
        }
        
   
        /// <summary>
        /// Assigns the property directly, not through a command; if the selected item is not a
        /// TreeModel, the property is set to null.
        /// </summary>
        void accordion_SelectedItemsChanged(object o, NotifyCollectionChangedEventArgs x)
        {
            var ar = accordion.SelectedItem as TreeModel;
            (this.DataContext as CrdtAssurecodeQryVM).ExchangeTypeSelectedItem = ar;
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtAssurecodeQryVM).PluginLoadedCommand.Execute(this);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // An open drop-down or keyboard focus inside the combo box marks a change the user
            // made; a selection set from code while neither holds is skipped.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtAssurecodeQryVM).CoreChangedCommand.Execute(null);
        }

        /// <summary>
        /// 选中交易市场时执行 ParentItemSelectedCommand
        /// </summary>
        void accordion_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            (this.DataContext as CrdtAssurecodeQryVM).ParentItemSelectedCommand.Execute(accordion.SelectedItem as TreeModel);
        }

        /// <summary>
        /// 点击证券类别时执行 ItemSelectedCommand
        /// </summary>
        void StockType_PreviewMouseLeftButtonUp(object o, MouseButtonEventArgs x)
        {
            // OriginalSource is the innermost element clicked, and its inherited DataContext is
            // the item's TreeModel; a click on an element without one gives null and runs nothing.
            var item = (x.OriginalSource as FrameworkElement)?.DataContext as TreeModel;
            if (item != null)
                (this.DataContext as CrdtAssurecodeQryVM).ItemSelectedCommand.Execute(item);
        }

        /// <summary>
        /// 双击证券行时执行 ShowAssurecodeMod
        /// </summary>
        void dataGridResult_MouseDoubleClick(object o, MouseButtonEventArgs x)
        {
            (this.DataContext as CrdtAssurecodeQryVM).ShowAssurecodeMod.Execute(dataGridResult.SelectedItem);
        }
    }
}
