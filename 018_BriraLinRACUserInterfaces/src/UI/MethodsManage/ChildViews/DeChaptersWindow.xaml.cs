/*
 * Shows the quota chapter list in a window that hides instead of closing, so the same instance and
 * its tree can be shown again. The MEF-built subclass uses the given view model as both ViewModel
 * and DataContext and passes it the data manager. It then adds every double-clicked quota item to
 * SelectedItems. UpdateDe reloads the tree through the view model's item list.
 */
using System;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews
{
    /// <summary>
    /// DeChaptersWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DeChaptersWindow : BimWindowBase
    {
        bool isHide = false;
        bool isRealClose = false;
        public DeChaptersWindow()
        {
            InitializeComponent();
        }

        [Import]
        public DeChaptersViewModel ViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// The accessors go through ViewModel, so it must be assigned before anyone subscribes. The
        /// subclass constructor does this in that order.
        /// </summary>
        public event Action<DeItemViewModel> DeUserDoubleClickEvent
        {
            add { ViewModel.DeUserIntentionDoubleClick += value; }
            remove { ViewModel.DeUserIntentionDoubleClick -= value; }
        }

        public void UpdateDe()
        {
            ViewModel.DeItemsViewModel.UpdateDeTreeViewData();
        }

        /// <summary>
        /// Unless isRealClose is true, closing is cancelled and the window is hidden, and the hide
        /// flag is raised. For example, pressing the close button leaves the window alive with
        /// IsHideMode true.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (isRealClose)
            {
                base.OnClosing(e);
                return;
            }
            isHide = true;
            e.Cancel = true;
            Hide();
        }

        public bool IsHideMode
        {
            get { return isHide; }
            set { isHide = value; }
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class RacDeChaptersWindow:DeChaptersWindow
    {
        [ImportingConstructor]
        public RacDeChaptersWindow(DeChaptersViewModel deChaptersViewModel, QdDeViewModelDataManager QdDeDataManager)
        {
            // ViewModel must be assigned before the += below, because the event accessors go
            // through it.
            ViewModel = deChaptersViewModel;
            DataContext = deChaptersViewModel;
            deChaptersViewModel.SetQdDeDataManager(QdDeDataManager);
            // Each double-click in the list appends that item through the method group.
            DeUserDoubleClickEvent += SelectedItems.Add;

            // The first window in the application's collection becomes the owner, so this window
            // stays above it.
            this.Owner = System.Windows.Application.Current.Windows[0];
        }
    }
}
