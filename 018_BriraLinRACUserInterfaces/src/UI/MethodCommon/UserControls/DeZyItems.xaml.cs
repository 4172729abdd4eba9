/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    public partial class DeZyItems : UserControl
    {
        public DeZyItems()
        {
            InitializeComponent();
        }
    }
}
