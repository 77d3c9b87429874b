using HSUF.Framework;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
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
            // Load the XAML first so accordion exists before the handler or the view model touches
            // it.
            InitializeComponent();
            this.SetUfcViewModel<CrdtUnderlycodeQryVM>();
        }
        
   
        /// <summary>
        /// The cast below assumes DataContext is still the CrdtUnderlycodeQryVM set in the
        /// constructor; any other type throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void accordion_SelectedItemsChanged(object o, NotifyCollectionChangedEventArgs x)
        {
            // as returns null when nothing is selected, so the view model receives null and must
            // accept it.
            var ar = accordion.SelectedItem as TreeModel;
            (this.DataContext as CrdtUnderlycodeQryVM).ExchangeTypeSelectedItem = ar;
        }
       
    }
}
