/*
 * A MEF-exported control that only loads its XAML layout, with a new instance per import and no
 * view model set in code.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// MeasureOutputControl.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MeasureOutputControl : UserControl
    {
        public MeasureOutputControl()
        {
            InitializeComponent();
        }
    }
}
