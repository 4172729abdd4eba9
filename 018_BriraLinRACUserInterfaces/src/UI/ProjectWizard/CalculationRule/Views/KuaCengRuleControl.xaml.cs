/*
 * A MEF-exported control, created fresh for each import, that handles the end of every cell edit
 * in its FlexGrid by reading the edited row's item as a KuaCengRuleModel.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Model;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// KuaCengRuleControl.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class KuaCengRuleControl : UserControl
    {
        public KuaCengRuleControl()
        {
            InitializeComponent();

            this._flexGridKuaCengRule.CellEditEnded += new EventHandler<CellRangeEventArgs>(FlexGrid_CellRangeEdited);
        }

        void FlexGrid_CellRangeEdited(object sender, CellRangeEventArgs e)
        {
            // The explicit cast throws for a non-null item of another type, while a null item
            // passes and makes the handler return.
            var it = (KuaCengRuleModel)e.Range.RangeItem;
            if (it == null) return;
        }
    }
}
