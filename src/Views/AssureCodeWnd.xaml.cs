using HSUF.Framework;
using OBLELIN.CrdtArg.ViewModels;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// AssureCodeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AssureCodeWnd
    {
        /// <summary>
        /// Pop-up that picks a code through AssureCodeVM, which is attached after the XAML loads.
        /// </summary>
        public AssureCodeWnd()
        {
            InitializeComponent();
            this.SetUfcViewModel<AssureCodeVM>();
        }     
       
    }
}
