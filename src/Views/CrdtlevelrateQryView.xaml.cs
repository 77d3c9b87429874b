using HSUF.Framework;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtArg.ViewModels;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtlevelrateQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtlevelrateQryView
    {


        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtlevelrateQryView()
        {
            // Controls are created here, before SetUfcViewModel attaches the view model.
            InitializeComponent();
            SetUfcViewModel<CrdtlevelrateQryVM>();
        }
       
       
    }
}
