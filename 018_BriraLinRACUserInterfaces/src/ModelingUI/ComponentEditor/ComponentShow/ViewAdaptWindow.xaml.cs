/*
 * A MEF-exported window, created anew for each import, that keeps its view model in DataContext
 * and reports focus loss on its range fields to that view model through a command.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentEditor.ComponentShow
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class ViewAdaptWindow : BimWindowBase
    {
        [Import]
        public ViewAdaptViewModel ViewAdaptViewModel
        {
            // The value is read back through DataContext, so this yields null if DataContext is
            // ever set to another type.
            get { return DataContext as ViewAdaptViewModel; }
            set { DataContext = value; }
        }
    
        public ViewAdaptWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leaving a range field runs the view model's lose-focus command.
        /// </summary>
        private void Range_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            ViewAdaptViewModel.UpLoseFouseCommand.Execute();
        }
    }
}
