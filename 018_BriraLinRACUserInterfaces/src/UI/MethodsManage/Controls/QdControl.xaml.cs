/*
 * Code-behind for a WPF user control: the constructor loads its XAML markup, and Binding then
 * points the markup's bindings at a QdMethodManageViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Controls
{
    /// <summary>
    /// QdControl.xaml 的交互逻辑
    /// </summary>
    public partial class QdControl : UserControl
    {
        private bool isNumberTextEditing = false;

        public QdControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        public void Binding(QdMethodManageViewModel qdMethodManageViewModel, Window owner)
        {
            // Until this runs, the bindings in the markup have no source to resolve against.
            this.DataContext = qdMethodManageViewModel;
        }

    }
}
