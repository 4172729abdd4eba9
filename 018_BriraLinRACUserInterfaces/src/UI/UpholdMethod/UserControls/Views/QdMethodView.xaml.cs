/*
 * Code-behind for the QD method window, with its view model imported as the DataContext. Its two
 * events forward subscriptions to the QD and DE item view models, so ViewModel must already be
 * set. The window can be kept alive by hiding it instead of closing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels; 
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.Views
{
    /// <summary>
    /// Interaction logic for QdMethodView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public partial class QdMethodView : BimWindowBase
    {
        [Import]
        public QdMethodViewViewModel ViewModel
        {
            // Returns null when DataContext holds anything other than a QdMethodViewViewModel.
            get { return (DataContext as QdMethodViewViewModel); }
            set { DataContext = value; }
        }

        public event Action<QdItemViewModel> QdUserDoubleClickEvent
        {
            add { ViewModel.QdItemsViewModel.QdUserDoubleClickEvent += value; }
            remove { ViewModel.QdItemsViewModel.QdUserDoubleClickEvent -= value; }
        }
        public event Action<DeItemViewModel> DeUserDoubleClickEvent
        {
            add { ViewModel.DeItemsViewModel.DeUserDoubleClickEvent += value; }
            remove { ViewModel.DeItemsViewModel.DeUserDoubleClickEvent -= value; }
        }
        //用于跨界面刷新页面
        public void UpdateQd()
        {          
            // Reloads both tree views so that changes made in another window show up here.
            ViewModel.QdItemsViewModel.UpdateQdTreeViewData();
            ViewModel.DeItemsViewModel.UpdateDeTreeViewData();
        }

        public void Initliaize() 
        {
            // Each handler is removed before it is added, so repeated calls leave exactly one
            // subscription rather than stacking duplicates.
            QdUserDoubleClickEvent -= ViewModel.WorkContentViewModel.WorkContentChangedHandle;
            QdUserDoubleClickEvent += ViewModel.WorkContentViewModel.WorkContentChangedHandle;
            QdUserDoubleClickEvent -= ViewModel.CalRuleViewModel.CalRuleChangedHandle;
            QdUserDoubleClickEvent += ViewModel.CalRuleViewModel.CalRuleChangedHandle;

        }

        public QdMethodView()
        {
            // Manual placement makes the window use its Left and Top values instead of a computed
            // start position.
            WindowStartupLocation = WindowStartupLocation.Manual;
            InitializeComponent();
        }

        //View管理机制，如果是关闭指定窗台，则设置为隐藏，当用户再次点击菜单时可通过CMD获取此View
        public bool IsHideMode { get; set; }
        protected override void OnClosing(CancelEventArgs e)
        {
            // In hide mode, closing is cancelled and the window is only hidden. The same instance
            // can then be shown again.
            if(IsHideMode)
            {
                Hide();
                e.Cancel = true;
            }
            base.OnClosing(e);
        }
    }
}
