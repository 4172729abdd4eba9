/*
 * Code-behind for a WPF user control. Its constructor only loads the XAML layout, and it has no
 * event handlers or state, so all behaviour comes from markup and bindings.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    /// <summary>
    /// CalRule.xaml 的交互逻辑
    /// </summary>
    public partial class CalRule : UserControl
    {
        public CalRule()
        {
            InitializeComponent();
        }
    }
}
