using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;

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
            // Load the XAML before attaching the view model, so its controls exist first.
            InitializeComponent();
            SetUfcViewModel<CrdtPackageTempletQryVM>();
        }
    }
}
