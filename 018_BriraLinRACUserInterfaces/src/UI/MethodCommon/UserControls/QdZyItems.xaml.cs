/*
 * Code-behind for a WPF user control; the constructor only loads the XAML layout and adds no
 * logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    /// <summary>
    /// QdZyItems.xaml 的交互逻辑
    /// </summary>
    public partial class QdZyItems : UserControl
    {
        public QdZyItems()
        {
            InitializeComponent();
        }
    }
}
