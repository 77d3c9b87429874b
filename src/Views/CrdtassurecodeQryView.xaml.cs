using HSUF.Framework;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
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
            // InitializeComponent must run first so the named controls exist before the view model
            // is attached.
            InitializeComponent();
            this.SetUfcViewModel<CrdtAssurecodeQryVM>();
        }
        
   
        /// <summary>
        /// The cast below assumes DataContext is the CrdtAssurecodeQryVM set in the constructor; if
        /// it is replaced by another type this throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void accordion_SelectedItemsChanged(object o, NotifyCollectionChangedEventArgs x)
        {
            // SelectedItem is cast with as, so ar is null when nothing is selected or the item is
            // not a TreeModel, and the view model then receives null.
            var ar = accordion.SelectedItem as TreeModel;
            (this.DataContext as CrdtAssurecodeQryVM).ExchangeTypeSelectedItem = ar;
        }
       
    }
}
