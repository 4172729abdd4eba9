/*
 * A window that MEF exports as a new instance per import, with its view model injected through an
 * imported property. Setting that property makes the view model the DataContext and subscribes to
 * its PropertyChanged. When the view model's DialogResult changes, the value is copied onto the
 * window, which closes a window shown with ShowDialog.
 */
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect
{
    /// <summary>
    /// ComponentSelectWindow.xaml 的交互逻辑
    /// </summary>
    [System.ComponentModel.Composition.Export]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class ComponentSelectWindow : BriraLin.RAC.UserInterfaces.Common.BimWindowBase
    {
        [System.ComponentModel.Composition.Import]
        public BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels.ComponentSelectViewModel ComponentSelectViewModel
        {
            // Returns null when the DataContext is anything other than a ComponentSelectViewModel.
            get { return this.DataContext as BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentSelect.ViewModels.ComponentSelectViewModel; }
            set
            {
                // Each assignment adds one more handler.
                this.DataContext = value;
                // The view model's DialogResult closes the window with that result.
                value.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == "DialogResult") this.DialogResult = value.DialogResult;
                };
            }
        }

        public ComponentSelectWindow()
        {
            InitializeComponent();
        }
    }
}
