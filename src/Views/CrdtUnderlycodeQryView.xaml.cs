/*
 * Relays this view's UI events to a CrdtUnderlycodeQryVM that the constructor attaches and every
 * handler reaches through DataContext. An accordion selection sets ExchangeTypeSelectedItem and
 * also runs ParentItemSelectedCommand. A click on a category runs ItemSelectedCommand,
 * double-clicking a result row sends the grid's selected row to ShowAssurecodeMod, and loading
 * passes the view to PluginLoadedCommand.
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
    /// <see cref="CrdtUnderlycodeQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtUnderlycodeQryView
    {
        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtUnderlycodeQryView()
        {
            InitializeComponent();
            this.SetUfcViewModel<CrdtUnderlycodeQryVM>();
        }
        
   
        /// <summary>
        /// Writes the property straight onto the view model; a selection that is not a TreeModel
        /// leaves it null.
        /// </summary>
        void accordion_SelectedItemsChanged(object o, NotifyCollectionChangedEventArgs x)
        {
            var ar = accordion.SelectedItem as TreeModel;
            (this.DataContext as CrdtUnderlycodeQryVM).ExchangeTypeSelectedItem = ar;
        }

        /// <summary>
        /// 加载时执行 PluginLoadedCommand
        /// </summary>
        void PluginBaseView_Loaded(object o, RoutedEventArgs x)
        {
            (this.DataContext as CrdtUnderlycodeQryVM).PluginLoadedCommand.Execute(this);
        }

        /// <summary>
        /// 用户切换核心时执行 CoreChangedCommand（加载时的默认选中不执行）
        /// </summary>
        void CoreStatus_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            // Runs the command only while the drop-down is open or the combo box has keyboard
            // focus, so a selection assigned by code at other times changes nothing.
            if (CoreStatus.IsDropDownOpen || CoreStatus.IsKeyboardFocusWithin)
                (this.DataContext as CrdtUnderlycodeQryVM).CoreChangedCommand.Execute(null);
        }

        /// <summary>
        /// 选中交易市场时执行 ParentItemSelectedCommand
        /// </summary>
        void accordion_SelectionChanged(object o, SelectionChangedEventArgs x)
        {
            (this.DataContext as CrdtUnderlycodeQryVM).ParentItemSelectedCommand.Execute(accordion.SelectedItem as TreeModel);
        }

        /// <summary>
        /// 点击证券类别时执行 ItemSelectedCommand
        /// </summary>
        void StockType_PreviewMouseLeftButtonUp(object o, MouseButtonEventArgs x)
        {
            // The click's OriginalSource may be a nested element of the item template; its
            // inherited DataContext gives the TreeModel, and clicks on elements without one are
            // ignored.
            var item = (x.OriginalSource as FrameworkElement)?.DataContext as TreeModel;
            if (item != null)
                (this.DataContext as CrdtUnderlycodeQryVM).ItemSelectedCommand.Execute(item);
        }

        /// <summary>
        /// 双击证券行时执行 ShowAssurecodeMod
        /// </summary>
        void dataGridResult_MouseDoubleClick(object o, MouseButtonEventArgs x)
        {
            (this.DataContext as CrdtUnderlycodeQryVM).ShowAssurecodeMod.Execute(dataGridResult.SelectedItem);
        }
    }
}
