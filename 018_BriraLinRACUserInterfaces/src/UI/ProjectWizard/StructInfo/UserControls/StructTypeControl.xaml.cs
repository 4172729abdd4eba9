/*
 * Code-behind for a plain user control whose constructor only loads its XAML layout. Any behaviour
 * comes from that markup and its data context.
 */
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls
{
    /// <summary>
    /// StructTypeControl.xaml 的交互逻辑
    /// </summary>
    public partial class StructTypeControl : UserControl
    {
        public StructTypeControl()
        {
            InitializeComponent();
        }
    }
}
