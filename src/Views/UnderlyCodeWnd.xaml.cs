using HSUF.Framework;
using OBLELIN.CrdtArg.ViewModels;

namespace OBLELIN.CrdtArg.Views
{
    /// <summary>
    /// UnderlyCodeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class UnderlyCodeWnd
    {
        /// <summary>
        /// Pop-up that picks a code through UnderlyCodeVM, which is attached after the XAML loads.
        /// </summary>
        public UnderlyCodeWnd()
        {
            InitializeComponent();
            this.SetUfcViewModel<UnderlyCodeVM>();
        }     
       
    }
}
