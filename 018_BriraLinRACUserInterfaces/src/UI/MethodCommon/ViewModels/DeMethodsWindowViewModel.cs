using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    /// <summary>
    /// NonShared, so each window gets its own child view models through the imports below.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class DeMethodsWindowViewModel : NotificationObject
    {
        private DeItemsViewModel _deItemsViewModel;
        private DeZyItemsViewModel _deZyItemsViewModel;
        private bool m_IsShowDeZy = true;

        [Import]
        public DeItemsViewModel DeItemsViewModel
        {
            get { return _deItemsViewModel; }
            set { _deItemsViewModel = value; }
        }

        [Import]
        public DeZyItemsViewModel DeZyItemsViewModel
        {
            get { return _deZyItemsViewModel; }
            set { _deZyItemsViewModel = value; }
        }

        /// <summary>
        /// Whether the window shows the tab of the component type's quota items.
        /// </summary>
        public bool IsShowDeZy
        {
            get { return m_IsShowDeZy; }
            set { m_IsShowDeZy = value; RaisePropertyChanged("IsShowDeZy"); }
        }

        /// <summary>
        /// Whether closing the window only hides it (it is reused).
        /// </summary>
        public bool IsHideMode { get; set; }

        /// <summary>
        /// Whether the quota items come from the rule database in use.
        /// </summary>
        public bool IsActiveDeDb
        {
            get { return DeItemsViewModel.IsActiveDeDb; }
        }

        /// <summary>
        /// Reads the quota items of the rule database in use.
        /// </summary>
        public void FillDatas()
        {
            DeItemsViewModel.UpdateDeTreeViewData();
        }

        /// <summary>
        /// Lists the quota items of the component type.
        /// </summary>
        public void UpdateDeZy(BriraLin.RAC.Core.DB.Component.Types.ComponentType type, string de2015)
        {
            DeZyItemsViewModel.UpdateDeZy(type, de2015);
        }

        /// <summary>
        /// Reads the component type's quota items again.
        /// </summary>
        public void UpdateDataBySelectedDeZy()
        {
            DeZyItemsViewModel.Refresh(BriraLin.RAC.Core.Core.MethodOfWorkManager.ChapterItemType.De, null);
        }

        /// <summary>
        /// Both imported children must be satisfied before this call, since it dereferences them;
        /// the same manager is passed to each so they work on shared data.
        /// </summary>
        public void SetQdDeDataManager(QdDeViewModelDataManager qdDeDataManager)
        {
            DeItemsViewModel.SetQdDeDataManager(qdDeDataManager);
            this.DeZyItemsViewModel.SetQdDeDataManager(qdDeDataManager);
        }
    }
}
