using System;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Windows;
using System.Windows.Forms;
using BriraLin.RAC.Core;
using Label = System.Windows.Controls.Label;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    ///     QdMethodsWindow.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class QdMethodsWindow : BimWindowBase
    {
        private QdMethodsWindowViewModel _viewModel;

        /// <summary>
        /// MEF sets this property only after the constructor returns; setting it makes it the
        /// window's data context and passes the pickers' double-clicks on as the window's events.
        /// </summary>
        [Import]
        public QdMethodsWindowViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                this.DataContext = value;
                if (value != null)
                {
                    value.QdItemsViewModel.QdUserDoubleClickEvent += this.OnQdUserDoubleClick;
                    value.QdZyItemsViewModel.QdUserDoubleClickEvent += this.OnQdUserDoubleClick;
                    value.DeItemsViewModel.DeUserDoubleClickEvent += this.OnDeUserDoubleClick;
                    value.PropertyChanged += (s, e) =>
                    {
                        // Only a PinTop change closes the window; every other property change is
                        // ignored.
                        if (e.PropertyName != "PinTop") return;
                        if (_isHideMode == false)
                        {
                            this.Close();
                        }
                    };
                }
            }
        }

        #region Constructor

        public QdMethodsWindow()
        {
            this.InitializeComponent();
            // Any double-click in the window closes it unless hidden mode is on; derived windows
            // inherit this handler too.
            this.MouseDoubleClick += (s, e) =>
            {
                if (_isHideMode == false)
                {
                    this.Close();
                }
            };
        }

        private void OnQdUserDoubleClick(QdItemViewModel item)
        {
            if (QdUserDoubleClickEvent != null)
            {
                QdUserDoubleClickEvent(item);
            }
        }

        private void OnDeUserDoubleClick(DeItemViewModel item)
        {
            if (DeUserDoubleClickEvent != null)
            {
                DeUserDoubleClickEvent(item);
            }
        }

        #endregion

        #region Property/Get/Set

        /// <summary>
        /// 工序流程双击时传出
        /// </summary>
        public event Action<QdItemViewModel> QdUserDoubleClickEvent;
        /// <summary>
        /// 结算单双击时传出
        /// </summary>
        public event Action<DeItemViewModel> DeUserDoubleClickEvent;

        /// <summary>
        /// Lists the bill items of the component type in the related items' tab.
        /// </summary>
        public void UpdateQdZy(ComponentType type, string zyno)
        {
            ViewModel.QdZyItemsViewModel.UpdateQdZy(type, zyno);
        }

        /// <summary>
        /// Reads the bill chapters and items again.
        /// </summary>
        public void UpdateQd()
        {
            ViewModel.QdItemsViewModel.UpdateQdTreeViewData();
        }

        public void Initliaize()
        {
            ViewModel.Initialize();
        }

        private bool _isHideMode;

        public bool IsHideMode
        {
            get { return _isHideMode; }
            set { _isHideMode = value; }
        }

        /// <summary>
        /// In hide mode closing only hides the window, which is reused; otherwise the view model
        /// lets go of its events before the base handler runs.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_isHideMode)
            {
                e.Cancel = true;
                this.Hide();
                return;
            }
            ViewModel.Dispose();
            base.OnClosing(e);
        }
        #endregion

    }
}
