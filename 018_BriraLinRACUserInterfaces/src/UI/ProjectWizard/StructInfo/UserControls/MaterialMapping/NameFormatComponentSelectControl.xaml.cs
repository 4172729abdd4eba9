/*
 * Hosts the material-name component picker; the code-behind only builds the markup-defined
 * content, so layout and bindings all come from XAML.
 */
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping
{
    /// <summary>
    /// 材质名称组件选择
    /// </summary>
    public partial class NameFormatComponentSelectControl : UserControl
    {
        public NameFormatComponentSelectControl()
        {
            this.InitializeComponent();
        }
    }
}
