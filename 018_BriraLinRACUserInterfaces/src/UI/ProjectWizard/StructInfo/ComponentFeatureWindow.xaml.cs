/*
 * A dialog window that the composition container builds anew for each import. It takes its view
 * model through the imported ViewModel property, which becomes its DataContext so the XAML binds
 * to it.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo
{
    /// <summary>
    /// ComponentFeatureWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ComponentFeatureWindow : BimWindowBase
    {
        [Import]
        public ComponentFeatureWindowViewModel ViewModel
        {
            get { return this.DataContext as ComponentFeatureWindowViewModel; }
            // The value must not be null, because the handler subscription below dereferences it.
            set
            {
                this.DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    // WPF accepts a DialogResult only on a window opened with ShowDialog and
                    // throws otherwise.
                    if (e.PropertyName == "DialogResult") this.DialogResult = value.DialogResult;
                };
            }
        }

        public ComponentFeatureWindow()
        {
            InitializeComponent();
        }
    }
}
