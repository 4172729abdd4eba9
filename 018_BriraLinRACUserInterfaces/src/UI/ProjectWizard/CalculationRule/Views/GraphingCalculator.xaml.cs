/*
 * A MEF-exported window that only loads its XAML layout, with a new instance created for each
 * import.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class GraphingCalculator : Window
    {
        public GraphingCalculator()
        {
            InitializeComponent();

        }
    }
}
