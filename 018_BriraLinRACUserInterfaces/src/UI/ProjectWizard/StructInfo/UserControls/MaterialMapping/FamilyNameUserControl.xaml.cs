/*
 * Code-behind for a plain user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping
{
    /// <summary>
    /// FamilyNameUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class FamilyNameUserControl : UserControl
    {
        public FamilyNameUserControl()
        {
            InitializeComponent();
        }
    }
}
