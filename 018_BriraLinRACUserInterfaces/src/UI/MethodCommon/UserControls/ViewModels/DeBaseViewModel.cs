using System;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// 定额 基本视图模型
    /// </summary>
    public abstract partial class DeBaseViewModel : NotificationObject
    {
        #region Attributes & properties

        /// <summary>
        /// The chapters and items the picker lists (those of the rule database in use); the window
        /// may hand over the one it shares.
        /// </summary>
        QdDeViewModelDataManager _QdDeViewModelDataManager = new QdDeViewModelDataManager();
        public QdDeViewModelDataManager QdDeViewModelDataManager
        {
            get { return _QdDeViewModelDataManager; }
            set { _QdDeViewModelDataManager = value; }
        }

        public void SetQdDeDataManager(QdDeViewModelDataManager qdDeDataManager)
        {
            this.QdDeViewModelDataManager = qdDeDataManager;
        }

        ObservableCollection<DeTreeItemViewModel> _itemsList = new ObservableCollection<DeTreeItemViewModel>();
        public ObservableCollection<DeTreeItemViewModel> ItemsList
        {
            get { return _itemsList; }
            set { _itemsList = value; RaisePropertyChanged(() => ItemsList); }
        }

        ListCollectionView _SelectedDeChapterOwndDeItems = null;
        public ListCollectionView SelectedDeChapterOwndDeItems
        {
            get { return _SelectedDeChapterOwndDeItems; }
            set { _SelectedDeChapterOwndDeItems = value; RaisePropertyChanged(() => SelectedDeChapterOwndDeItems); }
        }

        DeItemViewModel _SelectedDeItem = null;
        public DeItemViewModel SelectedDeItem
        {
            set { _SelectedDeItem = value; RaisePropertyChanged(() => SelectedDeItem); }
            get { return _SelectedDeItem; }
        }

        public DelegateCommand<SelectableTreeNode> SelectCommand { get; set; }

        public System.Windows.Input.ICommand DoubleClickCommand { get; set; }



      

        #endregion

        #region Commands 

        /// <summary>
        /// A quota chapter picked in the tree: its quota items become the list shown.
        /// </summary>
        protected void SelectCommandExecute(SelectableTreeNode selectableNode)
        {
            DeTreeItemViewModel chapter = selectableNode as DeTreeItemViewModel;

            if (chapter == null)
                return;

            SelectedDeChapterOwndDeItems = new ListCollectionView(chapter.DeItems ?? new System.Collections.Generic.List<DeItemViewModel>());
        }

        public event Action<DeItemViewModel> DeUserDoubleClickEvent;

        /// <summary>
        /// The event receives SelectedDeItem; a double-click with no item picked does nothing.
        /// </summary>
        private void DouleClickCommandExecute()
        {
            if (DeUserDoubleClickEvent!=null && SelectedDeItem != null)
            {
                DeUserDoubleClickEvent(SelectedDeItem);
            }
        }

        #endregion

        /// <summary>
        /// InitViewModelData is called from the base constructor, before derived constructors run,
        /// so it must not rely on state a subclass sets up.
        /// </summary>
        protected DeBaseViewModel()
        {
            InitViewModelData();
        }
    }
}
