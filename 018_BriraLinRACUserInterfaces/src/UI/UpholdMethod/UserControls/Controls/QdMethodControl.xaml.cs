/*
 * Code-behind for a user control that only loads its XAML layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Controls
{
    /// <summary>
    /// QdMethodControl.xaml 的交互逻辑
    /// </summary>
    public partial class QdMethodControl : UserControl
    {
        public QdMethodControl()
        {
            InitializeComponent();
        }
    }
}
