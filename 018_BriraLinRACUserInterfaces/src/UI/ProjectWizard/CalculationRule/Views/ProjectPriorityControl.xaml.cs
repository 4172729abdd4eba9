/*
 * Code-behind for a WPF user control whose constructor only runs the generated
 * InitializeComponent, which loads the layout declared in the paired XAML; it adds no logic of its
 * own.
 */
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// ProjectPriorityControl.xaml 的交互逻辑
    /// </summary>
    public partial class ProjectPriorityControl : System.Windows.Controls.UserControl
    {
        public ProjectPriorityControl()
        {
            InitializeComponent();
        }
    }
}
