/*
 * A dialog window, created anew for each import, whose imported view model is stored as its
 * DataContext so the XAML bindings read from it.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo
{
    /// <summary>
    /// FloorSelectWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FloorSelectWindow : BimWindowBase
    {
        [Import]
        public FloorSelectWindowViewModel ViewModel
        {
            get { return this.DataContext as FloorSelectWindowViewModel; }
            // A null value would throw at the subscription below, after DataContext has already
            // been cleared.
            set
            {
                this.DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    // Setting DialogResult is accepted only while the window is shown through
                    // ShowDialog.
                    if (e.PropertyName == "DialogResult") this.DialogResult = value.DialogResult;
                };
            }
        }

        public FloorSelectWindow()
        {
            InitializeComponent();
        }
    }
}
