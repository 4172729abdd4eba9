/*
 * A user control created afresh for every import that only loads its XAML and sets no DataContext
 * of its own.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo
{
    /// <summary>
    /// StructInfoControl.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class StructInfoControl : UserControl
    {
        public StructInfoControl()
        {
            InitializeComponent();
        }
    }
}
