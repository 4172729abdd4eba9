/*
 * A WPF user control whose constructor only loads its XAML layout; it carries no MEF Export
 * attribute.
 */
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// 工程量清单明细Control
    /// </summary>
    public partial class DetailedItemControl : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DetailedItemControl()
        {
            InitializeComponent();
        }
    }
}
