/*
 * Hosts the property check page as a Revit dockable pane. MEF exports one shared instance, the
 * imported view model becomes its DataContext, and the pane docks on the right, tabbed behind the
 * Project Browser.
 */
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common.DockablePane;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.PropertyChecked.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.PropertyChecked
{
    /// <summary>
    /// Interaction logic for PropertyCheckedPane.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class PropertyCheckedPane : Page, IDockablePaneHelper, IDockablePaneProvider
    {
        /// <summary>
        /// Getter and setter both go through DataContext, so bindings in the page see whichever
        /// view model is imported here.
        /// </summary>
        [Import]
        public PropertyCheckedPaneViewModel PropertyDockablePaneViewModel { get { return DataContext as PropertyCheckedPaneViewModel; } set { DataContext = value; } }
        public PropertyCheckedPane()
        {
            InitializeComponent();
        }
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;
            data.InitialState = new DockablePaneState()
            {
                DockPosition = DockPosition.Right,
                TabBehind = DockablePanes.BuiltInDockablePanes.ProjectBrowser
            };

        }

        /// <summary>
        /// Setting IsEnabled on the page also disables its child controls in WPF.
        /// </summary>
        public void SetPaneEnable(bool enable)
        {
            IsEnabled = enable;
        }
    }
}
