/*
 * Code-behind for the tabbed calculation rule window, exported through MEF as NonShared. The
 * constructor loads the XAML, selects the default tab, then fixes the size and clears the icon.
 * SetActiveTab turns a RuleTabItems value into the TabCalRule selection and can be called again
 * later to switch tabs. HideSomeTabs only changes visibility and leaves the selection alone.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;

    using BriraLin.RAC.UserInterfaces.Common;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CalculationRuleWindow : BimWindowBase
    {
        public CalculationRuleWindow()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the tab controls exist only after it. With
            // no argument, this selects the ProjectOutput tab.
            this.SetActiveTab();
            this.Height = 650;
            this.Width = 1050;
            this.Icon = null;
        }

        /// <summary>
        /// Set by MEF after construction; the constructor cannot use it. It is the window's data context.
        /// </summary>
        [Import]
        public CalculationRuleViewModel CalculationRuleViewModel { get { return DataContext as CalculationRuleViewModel; } set { DataContext = value; } }

        public void SetActiveTab(RuleTabItems activeTab = RuleTabItems.ProjectOutput)
        {
            // Only the values listed here change the selection; any other value leaves the current
            // tab selected.
            switch (activeTab)
            {
                case RuleTabItems.ProjectOutput:
                    this.TabCalRule.SelectedItem = this.ProjectOutputControl;
                    break;
                case RuleTabItems.RevitParam:
                    this.TabCalRule.SelectedItem = this.RuleControl;
                    break;
                case RuleTabItems.ParamRule:
                    this.TabCalRule.SelectedItem = this.ParamRuleControl;
                    break;
                // KuaCengRule leaves the current tab as it is.
                case RuleTabItems.KuaCengRule:
                    break;
                case RuleTabItems.MeasureOutput:
                    this.TabCalRule.SelectedItem = this.MeasureOutputControl;
                    break;
                case RuleTabItems.Other:
                    this.TabCalRule.SelectedItem = this.OtherControl;
                    break;
                case RuleTabItems.ProjectPriority:
                    this.TabCalRule.SelectedItem = this.ProjectPriorityControl;
                    break;
            }
        }

        /// <summary>
        /// Leaves ProjectOutputControl and RuleControl visible and changes no selection, so
        /// SetActiveTab can still select a collapsed tab.
        /// </summary>
        public void HideSomeTabs()
        {
            // Each assignment yields Visibility.Collapsed, so the chain applies it to all five
            // tabs.
            this.ParamRuleControl.Visibility =
                this.KuaCengRuleControl.Visibility =
                    this.MeasureOutputControl.Visibility =
                        this.OtherControl.Visibility = this.ProjectPriorityControl.Visibility = Visibility.Collapsed;
        }
    }
}
