using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtGroupConcentRatioCompanyQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtGroupConcentRatioCompanyQryView 
    {

        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtGroupConcentRatioCompanyQryView()
        {
            // Load the XAML first so the controls are there when the view model is set.
            InitializeComponent();
            SetUfcViewModel<CrdtGroupConcentRatioCompanyQryVM>();
        }
    }
}
