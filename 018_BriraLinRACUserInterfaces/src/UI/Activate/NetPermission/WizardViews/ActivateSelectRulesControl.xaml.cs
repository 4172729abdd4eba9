/*
 * Code-behind for a wizard page that only loads its XAML layout and adds no event handlers of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;
namespace BriraLin.RAC.UserInterfaces.UI.Activate.NetPermission.WizardViews
{
    /// <summary>
    /// ActivateSelectRulesControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateSelectRulesControl : UserControl
    {
        public ActivateSelectRulesControl()
        {
            this.InitializeComponent();
        }


        private bool isReady;
    }
}
