using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common.DockablePane;
using BriraLin.RAC.UserInterfaces.UI.ComponentShowList.ViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ModelPane : Page, IDockablePaneHelper, IDockablePaneProvider
    {
        /// <summary>
        /// Filled by MEF on composition, so it is null inside the constructor and only usable after
        /// the import is satisfied. It is the page's data context, which the tree binds.
        /// </summary>
        [Import]
        public ModelPaneViewModel ViewModel { get { return DataContext as ModelPaneViewModel; } set { DataContext = value; } }
        private bool _currentTabSelected;

        public ModelPane()
        {
            InitializeComponent();
        }

        #region IDockablePaneHelper 停靠器属性

        /// <summary>
        /// Hosts this page itself as the dockable pane's content in Revit.
        /// </summary>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;
            data.EditorInterface = null;
        }
        #endregion

        /// <summary>
        /// Greys out the pane while busy: the grey panel sits above the tab control in the same
        /// grid cell and blocks input while visible.
        /// </summary>
        public void SetPaneEnable(bool enable)
        {
            if (enable)
            {
                // Collapsed as well as transparent, because a transparent but visible panel would
                // still take mouse input.
                GrayPanel.Opacity = 0;
                GrayPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                GrayPanel.Opacity = 0.5;
                GrayPanel.Visibility = Visibility.Visible;
            }
        }
    }
}
