using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtStkConcentRatioCompanyQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtStkConcentRatioCompanyQryView
    {

        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtStkConcentRatioCompanyQryView()
        {
            // Load the XAML first so the controls exist before SetUfcViewModel runs.
            InitializeComponent();
            SetUfcViewModel<CrdtStkConcentRatioCompanyQryVM>();
        }
    }
}
