using HSUF.Framework;
using OBLELIN.CrdtArg.ViewModels;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// <see cref="CrdtSpecialBusiDateQryView"/> 的交互逻辑
    /// </summary>
    public partial class CrdtSpecialBusiDateQryView
    {
        /// <summary>
        /// 隐式构造函数
        /// </summary>
        public CrdtSpecialBusiDateQryView()
        {
            // This view's XAML sets no x:Name on the root element, unlike the other screens.
            InitializeComponent();
            SetUfcViewModel<CrdtSpecialBusiDateQryVM>();
        }
    }
}
