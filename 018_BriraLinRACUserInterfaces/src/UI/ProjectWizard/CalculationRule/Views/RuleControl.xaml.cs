/*
 * Registers a copy-end handler once, when the class is first used, on the shared RuleCommand of
 * the calculation-rule data service under the "IsFocused" key. The handler forwards to
 * OnCellCopyEnd and ignores any error it raises. The condition allows it only for a valid current
 * cell in column 8 whose row's GclRuleData has none of seven flags set.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Resources.ContextMenu;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService;
using C1.WPF.FlexGrid;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// RuleControl.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class RuleControl : UserControl
    {
        internal C1FlexGrid FlexGridRule;

        static RuleControl()
        {
            ViewModel.CalculationRuleDataService.RuleCommand.RegisterCommand(new DelegateCommand<object>(new Action<object>(delegate(object o)
            {
                try
                {
                    ViewModel.CalculationRuleDataService.OnCellCopyEnd();
                }
                catch
                {
                }
            }))
            { Desc = "RuleControl.OnCopyEnded"}
            , delegate() 
                { 
                    try 
                    { 
                        // The checks short-circuit from left to right, and the row is looked up by
                        // CurrentCell.Row. For example, a column-8 cell whose row has JZRule true
                        // yields false. If the row's DataItem is not a GclRuleData, the 'as' cast
                        // gives null, and reading a flag throws.
                        return ViewModel.CalculationRuleDataService.RuleGrid != null 
                            && ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell != null 
                            && ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.IsValid 
                            && ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Column != null 
                            && ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Column == 8 
                    && !(ViewModel.CalculationRuleDataService.RuleGrid.Rows[ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Row].DataItem as GclRuleData).JZRule
                    && !(ViewModel.CalculationRuleDataService.RuleGrid.Rows[ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Row].DataItem as GclRuleData).DAContain
                    && !(ViewModel.CalculationRuleDataService.RuleGrid.Rows[ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Row].DataItem as GclRuleData).ExportExistSection
                    && !(ViewModel.CalculationRuleDataService.RuleGrid.Rows[ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Row].DataItem as GclRuleData).ExportNonExistSection
                    && !(ViewModel.CalculationRuleDataService.RuleGrid.Rows[ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Row].DataItem as GclRuleData).ExportMajorFloorOnly
                    && !(ViewModel.CalculationRuleDataService.RuleGrid.Rows[ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Row].DataItem as GclRuleData).Slabdot
                    && !(ViewModel.CalculationRuleDataService.RuleGrid.Rows[ViewModel.CalculationRuleDataService.RuleGrid.CurrentCell.Row].DataItem as GclRuleData).DisplaceDist; 
                } 
                catch 
                { 
                    // Any exception, including the null from a failed cast, counts as "not
                    // applicable" instead of propagating.
                    return false; 
                } 
            }, 
            delegate() 
            { 
            }, 
            "IsFocused");
        }
    }
}
