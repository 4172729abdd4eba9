/*
 * Code-behind for a MEF-exported dialog window that receives its view model by import, makes it
 * the data context, and hands the view model's DialogResult to the window. NonShared creation
 * gives every import a new window instance.
 */
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping
{
    /// <summary>
    /// ComponentSelectView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ComponentSelectView : BimWindowBase
    {
        /// <summary>
        /// MEF sets this after construction. The getter returns null when the data context is
        /// absent or of another type.
        /// </summary>
        [Import]
        public ComponentSelectViewModel ViewModel
        {
            get { return this.DataContext as ComponentSelectViewModel; }
            set
            {
                this.DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult") this.DialogResult = value.DialogResult;
                };
            }
        }

        public ComponentSelectView()
        {
            InitializeComponent();
        }
    }
}
