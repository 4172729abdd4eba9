using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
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
        private string m_IsShowDeZy;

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

        public string IsShowDeZy
        {
            get { return m_IsShowDeZy; }
            set { m_IsShowDeZy = value; }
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
