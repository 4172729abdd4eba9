/*
 * Registers a copy-end handler once, when the class is first used, on the shared OtherCommand of
 * the calculation-rule data service under the "IsFocused" key. The condition delegate treats the
 * handler as applicable only when the Other grid's current cell is valid and lies in column 5.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Resources.ContextMenu;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    /// <summary>
    /// OtherControl.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OtherControl : UserControl
    {
        static OtherControl()
        {
            ViewModel.CalculationRuleDataService.OtherCommand.RegisterCommand(new DelegateCommand<object>(new Action<object>(delegate(object o)
            {
                try
                {
                    // Exceptions from the copy-end step are swallowed, so they never leave the
                    // command.
                    ViewModel.CalculationRuleDataService.OnCellCopyEnd();
                }
                catch
                {
                }
            }))
            { Desc= "OtherControl.OnCopyEnded" }, delegate() { try { return ViewModel.CalculationRuleDataService.OtherGrid != null && ViewModel.CalculationRuleDataService.OtherGrid.CurrentCell != null && ViewModel.CalculationRuleDataService.OtherGrid.CurrentCell.IsValid && ViewModel.CalculationRuleDataService.OtherGrid.CurrentCell.Column != null && ViewModel.CalculationRuleDataService.OtherGrid.CurrentCell.Column == 5; } catch { return false; } }, delegate() { }, "IsFocused");
        }
    }
}
