/*
 * Code-behind for a window exported with NonShared policy, so each import gets a new instance
 * whose DataContext is the injected StratumSetViewModel.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Service;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature
{
    /// <summary>
    /// StratumSetWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class StratumSetWindow : BimWindowBase
    {
        /// <summary>
        /// MEF can set private imports; the setter's only job is to assign DataContext.
        /// </summary>
        [Import]
        private StratumSetViewModel StratumSetViewModel { set { this.DataContext = value; } }

        public StratumSetWindow()
        {
            InitializeComponent();
        }
    }
}
