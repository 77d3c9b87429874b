using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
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
            // Build the named controls before the view model is attached.
            InitializeComponent();
            SetUfcViewModel<CrdtStockGroupQryVM>();
        }
    }
}
