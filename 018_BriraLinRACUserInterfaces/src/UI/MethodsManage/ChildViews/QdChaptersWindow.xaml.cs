/*
 * Shows two trees from one view model in a window that hides instead of closing. It passes on a
 * double-click event from each tree and can reload each tree on request. The base class is
 * exported too; when MEF builds it directly, the ViewModel import is filled only after the
 * constructor. The MEF-built subclass sets ViewModel and DataContext itself and hands over the
 * data manager, but it hooks no double-click handler.
 */
using System;
using BriraLin.RAC.UserInterfaces.Common;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews
{
    /// <summary>
    /// QdChaptersWindow.xaml 的交互逻辑
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class QdChaptersWindow : BimWindowBase
    {
        bool isHide = false;
        bool isRealClose = false;
        public QdChaptersWindow()
        {
            InitializeComponent();
            
        }
        [Import]
        public QdChaptersViewModel ViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Both events go through ViewModel, so subscribing while it is still null throws.
        /// </summary>
        public event Action<QdItemViewModel> QdUserDoubleClickEvent
        {
            add { ViewModel.QdUserIntentionDoubleClick += value; }
            remove { ViewModel.QdUserIntentionDoubleClick -= value; }
        }

        public event Action<DeItemViewModel> DeUserDoubleClickEvent
        {
            add { ViewModel.DeUserIntentionDoubleClick += value; }
            remove { ViewModel.DeUserIntentionDoubleClick -= value; }
        }
        /// <summary>
        /// Reloads only the Qd tree. Initliaize reloads the De tree, so callers that need both call
        /// each one.
        /// </summary>
        public void UpdateQd()
        {
            ViewModel.QdItemsViewModel.UpdateQdTreeViewData();
        }
        public void Initliaize()
        {
            ViewModel.DeItemsViewModel.UpdateDeTreeViewData();
        }

        /// <summary>
        /// Cancels the close and hides the window unless isRealClose is set, which keeps the
        /// instance and its loaded trees for the next Show.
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
    public class RacQdChaptersWindow : QdChaptersWindow
    {
        [ImportingConstructor]
        public RacQdChaptersWindow(QdChaptersViewModel qdChaptersViewModel,QdDeViewModelDataManager QdDeDataManager) 
        {
            ViewModel = qdChaptersViewModel;
            DataContext = qdChaptersViewModel;
            qdChaptersViewModel.SetQdDeDataManager(QdDeDataManager);

            this.Owner = System.Windows.Application.Current.Windows[0];
        }
    }
}
