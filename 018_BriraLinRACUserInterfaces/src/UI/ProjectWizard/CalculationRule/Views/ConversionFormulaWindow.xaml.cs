/*
 * Code-behind for a MEF-exported window whose view model is its DataContext; NonShared gives each
 * import its own window.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;

    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ConversionFormulaWindow : BimWindowBase
    {
        public ConversionFormulaWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MEF sets this after construction; the getter returns null while DataContext is unset or
        /// holds another type.
        /// </summary>
        [Import]
        public ConversionFormulaViewModel ConversionFormulaViewModel { get { return DataContext as ConversionFormulaViewModel; } set { DataContext = value; } }
    }
}
