using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;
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
            // The class and XAML are CrdtCashInfoQryView, but the view model attached is
            // CrdtTransferfareQryVM.
            InitializeComponent();
            SetUfcViewModel<CrdtTransferfareQryVM>();
        }
    }
}
