/*
 * Hosts the component-selection page as a Revit dockable pane, with the imported
 * SelectComponentsPaneViewModel as its data context. SetupDockablePane registers the page as the
 * pane's content, hidden by default and floating at first. SetPaneEnable covers or uncovers the
 * page with a gray panel.
 */
using System.Windows.Controls;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane.ViewModels;
using BriraLin.RAC.UserInterfaces.Common.DockablePane;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane
{

    [Export]
    public partial class SelectComponentsPane : Page,  IDockablePaneHelper, IDockablePaneProvider
    {

        [Import]
        public SelectComponentsPaneViewModel PickComponentsPaneViewModel
        {
            get
            {
                return DataContext as SelectComponentsPaneViewModel;
            }
            set
            {
                DataContext = value;
            }

        }

        public SelectComponentsPane()
        {
            InitializeComponent();
        }

        public void SetupDockablePane(Autodesk.Revit.UI.DockablePaneProviderData data)
        {
            data.FrameworkElement = this;

            data.VisibleByDefault = false;

            data.InitialState = new DockablePaneState();
            data.InitialState.DockPosition = DockPosition.Floating;
            // The rectangle runs from (0,0) to (400,400), giving a 400 by 400 floating area when
            // the pane is first shown.
            data.InitialState.FloatingRectangle = new Autodesk.Revit.DB.Rectangle(0, 0, 400, 400);
        }

        public void SetPaneEnable(bool enable)
        {
            // Hidden rather than Collapsed keeps the gray panel's layout space while the pane is
            // enabled.
            if (enable == true)
            {
                this.GrayPanel.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                this.GrayPanel.Visibility = System.Windows.Visibility.Visible;
            }
        }
    }
}
