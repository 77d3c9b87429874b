using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtBlackCodeQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtBlackCodeQryView
    {

        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtBlackCodeQryView()
        {
            // Build the named controls before attaching the view model, which may expect them to
            // exist.
            InitializeComponent();
            SetUfcViewModel<CrdtBlackCodeQryVM>();
        }
    }
}
