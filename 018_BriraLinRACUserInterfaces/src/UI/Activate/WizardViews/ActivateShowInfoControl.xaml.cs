/*
 * Code-behind for a wizard step whose content comes entirely from its markup, which the
 * constructor loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.WizardViews
{
    /// <summary>
    /// ActivateShowInfoControl.xaml 的交互逻辑
    /// </summary>
    public partial class ActivateShowInfoControl : UserControl
    {
        public ActivateShowInfoControl()
        {
            InitializeComponent();
        }
    }
}
