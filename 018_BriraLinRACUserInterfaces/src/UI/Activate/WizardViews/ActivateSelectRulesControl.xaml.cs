/*
 * Code-behind for a wizard step whose content comes entirely from its markup, which the
 * constructor loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews
{
    /// <summary>
    /// ActivateSelectRulesControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateSelectRulesControl : UserControl
    {
        public ActivateSelectRulesControl()
        {
            InitializeComponent();
        }
    }
}
