/*
 * Code-behind for a user control that only loads its XAML layout and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Controls
{
    /// <summary>
    /// DeMethodControl.xaml 的交互逻辑
    /// </summary>
    public partial class DeMethodControl : UserControl
    {
        public DeMethodControl()
        {
            InitializeComponent();
        }
    }
}
