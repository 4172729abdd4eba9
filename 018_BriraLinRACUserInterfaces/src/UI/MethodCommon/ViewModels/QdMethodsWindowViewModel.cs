using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.Core.Core.CalDbManager;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels
{
    /// <summary>
    /// NonShared policy gives every window its own set of imported panel view models.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class QdMethodsWindowViewModel : NotificationObject
    {
        private QdItemsViewModel _qdItemsViewModel;
        private QdZyViewModel _qdZyItemsViewModel;
        private DeItemsViewModel _deItemsViewModel;
        private WorkContentControlViewModel _workContentViewModel;
        private CalRuleViewModel _calRuleViewModel;

        [Import]
        public QdItemsViewModel QdItemsViewModel
        {
            get { return _qdItemsViewModel; }
            set { _qdItemsViewModel = value; }
        }


        [Import]
        public QdZyViewModel QdZyItemsViewModel
        {
            get { return _qdZyItemsViewModel; }
            set { _qdZyItemsViewModel = value; }
        }
        [Import]
        public DeItemsViewModel DeItemsViewModel
        {
            get { return _deItemsViewModel; }
            set { _deItemsViewModel = value; }
        }

        [Import]
        public WorkContentControlViewModel WorkContentViewModel
        {
            get { return _workContentViewModel; }
            set { _workContentViewModel = value; }
        }

        [Import]
        public CalRuleViewModel CalRuleViewModel
        {
            get { return _calRuleViewModel; }
            set { _calRuleViewModel = value; }
        }

        /// <summary>
        /// All four panels receive the same manager instance and must already be imported.
        /// DeItemsViewModel is imported but not passed the manager here, so it keeps whatever it
        /// had before.
        /// </summary>
        public void SetQdDeDataManager(QdDeViewModelDataManager qdDeDataManager)
        {
            this.QdItemsViewModel.SetQdDeDataManager(qdDeDataManager);
            this.QdZyItemsViewModel.SetQdDeDataManager(qdDeDataManager);
            this.WorkContentViewModel.SetQdDeDataManager(qdDeDataManager);
            this.CalRuleViewModel.SetQdDeDataManager(qdDeDataManager);
        }
    }
}
