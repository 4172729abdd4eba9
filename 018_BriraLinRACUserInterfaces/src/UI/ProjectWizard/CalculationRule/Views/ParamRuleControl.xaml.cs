/*
 * A MEF-exported grid control that receives an injected ParameterRuleViewModel and reads each row
 * as a ParamRuleModel after its cell edit ends.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Model;
using BriraLin.Framework;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// ParamRuleControl.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ParamRuleControl : UserControl
    {
        /// <summary>
        /// This auto-property only holds the injected view model, and nothing here assigns it to
        /// DataContext.
        /// </summary>
        [Import]
        public ParameterRuleViewModel ParameterRuleViewModel
        {
            get;
            set;
        }

        public ParamRuleControl()
        {
            InitializeComponent();

            this.C1FlexGridParam.CellEditEnded += new EventHandler<CellRangeEventArgs>(FlexGrid_CellRangeEdited);
        }

        void FlexGrid_CellRangeEdited(object sender, CellRangeEventArgs e)
        {
            // The explicit cast throws for a non-null row item of another type, and a null item
            // yields null.
            var modelData = (ParamRuleModel)e.Range.RangeItem;
        }
    }
}
