/*
 * Wizard view for the component mapping rule page: MEF injects the shared
 * ComponentMappingRuleViewModel, which becomes the control's DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.MappingRule.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.MappingRule.Views
{
    /// <summary>
    /// ComponentMappingRuleControl.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ComponentMappingRuleControl : UserControl
    {
        [Import]
        public ComponentMappingRuleViewModel ViewModel
        {
            // The getter casts DataContext back, so it returns null before injection and throws if
            // the DataContext has been set to another type.
            get { return (ComponentMappingRuleViewModel)DataContext; }
            set { DataContext = value; }
        }

        public ComponentMappingRuleControl()
        {
            this.InitializeComponent();
        }
    }
}
