/*
 * Code-behind for a user control; its constructor only loads the control's XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    public partial class ProjectFeature : UserControl
    {
        public ProjectFeature()
        {
            InitializeComponent();
        }
    }
}
