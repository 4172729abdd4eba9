/*
 * Shows a window with two item pickers from its view model, DeItemsViewModel and
 * DeZyItemsViewModel, and reports a double-click in either through one event. Most public members
 * pass straight through to the imported view model. These members fill its data, reload the Zy
 * list for a component type and string, rebuild items from the selected Zy entry, and read or set
 * hide mode. Hide mode decides what a double-click or close does. When it is on, the window is
 * hidden and kept for reuse. When it is off, a double-click closes the window after raising the
 * event.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// DeMethodsWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeMethodsWindow : BimWindowBase
    {
        private DeMethodsWindowViewModel _viewModel;

        /// <summary>
        /// Set by MEF after construction; every member below forwards to it and needs it set first.
        /// Setting it makes it the data context and passes the pickers' double-clicks on.
        /// </summary>
        [Import]
        public DeMethodsWindowViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                // The field and DataContext are set together, so a null value also clears the
                // bindings.
                _viewModel = value;
                DataContext = value;
                if (value != null)
                {
                    value.DeItemsViewModel.DeUserDoubleClickEvent += OnDeUserDoubleClick;
                    value.DeZyItemsViewModel.DeUserDoubleClickEvent += OnDeUserDoubleClick;
                }
            }
        }

        /// <summary>
        /// Both pickers share this handler. Subscribers get the item before any close, so they can
        /// still use the window.
        /// </summary>
        private void OnDeUserDoubleClick(DeItemViewModel item)
        {
            // The event is null until a caller attaches a handler.
            if (DeUserDoubleClickEvent != null)
            {
                DeUserDoubleClickEvent(item);
            }
            if (!IsHideMode)
            {
                Close();
            }
        }

        public DeMethodsWindow()
        {
            InitializeComponent();
        }


        public event Action<DeItemViewModel> DeUserDoubleClickEvent;


        public bool IsActiveDeDb
        {
            get { return ViewModel.IsActiveDeDb; }
        }

        /// <summary>
        /// Hands the component type and string to the view model to reload the Zy list.
        /// </summary>
        public void UpdateDeZy(ComponentType type, string de2015)
        {
            ViewModel.UpdateDeZy(type, de2015);
        }
        public void UpdateDe()
        {
            ViewModel.UpdateDataBySelectedDeZy();
        }


        /// <summary>
        /// 初始化
        /// </summary>
        public void Initliaize()
        {
            // This needs the imported view model, so it only works after MEF has set ViewModel.
            ViewModel.FillDatas();
        }


        public bool IsHideMode
        {
            get { return ViewModel.IsHideMode; }
            // Stored on the view model, which OnDeUserDoubleClick and OnClosing both read.
            set { ViewModel.IsHideMode = value; }
        }

        /// <summary>
        /// In hide mode closing only hides the window, which is reused.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (IsHideMode)
            {
                // Cancelling the close keeps this instance and its view model state for the next
                // Show.
                e.Cancel = true;
                Hide();
            }
        }

    }
}
