/*
 * Code-behind for a window that MEF exports as NonShared, so each import gets its own instance.
 * The constructor loads the XAML, fixes the starting width, swaps the second column's cell
 * template of PropertyC1FG for the IntegerCellTemplate resource, and hooks the grid's selection
 * event.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using System.ComponentModel.Composition;

    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
    using C1.WPF.FlexGrid;

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class BasicTranslateWindow : BimWindowBase
    {
        public BasicTranslateWindow()
        {
            InitializeComponent();

            // Setting MinWidth together with Width makes the window open at 600 and keeps it from
            // being narrowed below that.
            this.MinWidth = 600;
            this.Width = 600;

            //增加对数字的验证
            PropertyC1FG.Columns[1].CellTemplate = (DataTemplate)this.Resources["IntegerCellTemplate"];

            PropertyC1FG.SelectionChanged += this.OnPropertySelectionChanged;
        }

        /// <summary>
        /// MEF sets this after the constructor returns; unlike the sibling windows, it is not tied
        /// to DataContext here.
        /// </summary>
        [Import]
        public BasicTranslateViewModel BasicTranslateViewModel { get; set; }

        private void OnTranslateKeyDown(object sender, TextCompositionEventArgs e)
        {
        }

        private void OnPropertySelectionChanged(object sender, CellRangeEventArgs e)
        {
        }
    }
}
