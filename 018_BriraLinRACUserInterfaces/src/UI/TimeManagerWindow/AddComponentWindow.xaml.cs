/*
 * Shared, MEF-exported window whose view model is injected by import and whose owner is the
 * container's TimeManagerWindow. Closing never ends it: it hides itself and sets the time manager
 * flag back to true, so the same instance can be shown again.
 */
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.MefExtensions;
using System.ComponentModel.Composition;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class AddComponentWindow : BimWindowBase
    {
        [Import]
        public AddComponentWindowViewModel ViewModel
        {
            get { return this.DataContext as AddComponentWindowViewModel; }
            set { this.DataContext = value; }
        }

        public AddComponentWindow()
        {
            InitializeComponent();
            // The owner is resolved during construction, so the TimeManagerWindow export must
            // already be obtainable when this window is created.
            this.Owner = MefContainer.Container.GetExportedValue<BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.TimeManagerWindow>();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            this.ViewModel.TimeManagerWindowViewModel.CanTimeManagerWindow = true;
            this.Visibility = Visibility.Collapsed;
            // Cancelling the close keeps the shared instance usable, since a WPF window that has
            // really closed cannot be shown again.
            e.Cancel = true;
            base.OnClosing(e);
        }
    }
}
