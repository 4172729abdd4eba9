/*
 * Hosts a WPF page as a Revit dockable pane that MEF creates once and shares. Revit calls
 * SetupDockablePane to register the page as the pane's content, docked on the right. MEF injects
 * the view model through the ViewModel property, which stores it as the DataContext. SetPaneEnable
 * shows or hides an overlay panel.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common.DockablePane;
using BriraLin.RAC.UserInterfaces.UI.AddedValue.ZaoJia.ViewModels;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModels;
using BriraLin.RAC.Core.Core.GclAddIn;

namespace BriraLin.RAC.UserInterfaces.UI.AddedValue
{
    /// <summary>
    /// AddedValuePane.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class AddedValuePane : Page, IDockablePaneHelper, IDockablePaneProvider
    {
        /// <summary>
        /// 构造器
        /// </summary>
        public AddedValuePane()
        {
            InitializeComponent();
        }

        public void SetupDockablePane(DockablePaneProviderData data)
        {
            // A null provider data object is skipped, so nothing is registered.
            if (data != null)
            {
                data.FrameworkElement = this;
                DockablePaneState state = new DockablePaneState();
                state.DockPosition = DockPosition.Right;
                data.InitialState = state;
            }
        }

        public void SetPaneEnable(bool enable)
        {
            // Passing true collapses GrayPanel, and passing false makes it visible.
            GrayPanel.Visibility = enable == true ? Visibility.Collapsed : Visibility.Visible;
        }


        [Import]
        public AddedValueViewModel ViewModel
        {
            get
            {
                // This returns null whenever the DataContext is not an AddedValueViewModel.
                return DataContext as AddedValueViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

    }
}
