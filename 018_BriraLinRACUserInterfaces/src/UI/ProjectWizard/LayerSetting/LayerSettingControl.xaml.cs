/*
 * A shared, MEF-exported control for the layer settings page; its only logic is taking the
 * injected LayerSettingViewModel as its DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.LayerSetting
{
    /// <summary>
    /// LayerSettingControl.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class LayerSettingControl : UserControl
    {
        [Import]
        public LayerSettingViewModel LayerSettingViewModel
        {
            // The property is set-only, so MEF can inject the view model but nothing can read it
            // back through this property.
            set { this.DataContext = value; }
        }

        public LayerSettingControl()
        {
            this.InitializeComponent();
        }
    }
}
