/*
 * A user control shared as one instance per composition container, so every import gets the same
 * control; its imported view model is kept only as the DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo
{
    /// <summary>
    /// StructInfoMainControl.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public partial class StructInfoMainControl : UserControl
    {
        [Import]
        public StructInfoMainControlViewModel ViewModel
        {
            // Yields null when the DataContext holds anything other than this view model type.
            get { return this.DataContext as StructInfoMainControlViewModel; }
            set { this.DataContext = value; }
        }

        public StructInfoMainControl()
        {
            InitializeComponent();
        }
    }
}
