/*
 * Abstract view model behind a tree picker of DeItemViewModel entries. SelectCommandExecute takes
 * a tree node and climbs to its top DeTreeItemViewModel ancestor. It then points the shared
 * QdDeViewModelDataManager at that node's item and has the manager load the item's memo and
 * related data. It copies the results into the item and its chapter, swaps in the chapter's item
 * view, and hands the item to DoubleClickCommand. The manager is the one state that views and
 * windows share, so replacing it changes where every later selection is loaded from.
 */
using System;
using System.ComponentModel;
using BriraLin.RAC.Modeling.Core;
using BriraLin.RAC.UserInterfaces.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Common;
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

        /// <summary>
        /// After this call, later selections write the current item into the given manager and read
        /// their results from it; items already loaded keep the tables they were given.
        /// </summary>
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

        /// <summary>
        /// Bound list of the items in the chapter last reached by a selection; it stays null until
        /// an item whose Parent is a DeTreeItemViewModel has been selected.
        /// </summary>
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

        protected void SelectCommandExecute(SelectableTreeNode selectableNode)
        {
            // Nodes that carry no DeItemViewModel content are ignored, and nothing is loaded for
            // them.
            SelectableContentNode<DeItemViewModel> selectablenodei = selectableNode as SelectableContentNode<DeItemViewModel>;

            if (selectablenodei == null)
                return;

            DeItemViewModel item = selectablenodei.Content;

            DeTreeItemViewModel _selecteditem = selectableNode as DeTreeItemViewModel;

            // A node with a parent is never loaded itself: a pick two levels below a root recurses
            // twice and loads the root's item. If the parent is not a DeTreeItemViewModel, nothing
            // happens at all.
            if (_selecteditem != null && _selecteditem.Parent != null)
            {
                var parentnode = _selecteditem.Parent as DeTreeItemViewModel;
                

                if (parentnode != null)
                SelectCommandExecute(parentnode);
                 return;
            }
            //根据编码找到对应定额
            this.QdDeViewModelDataManager.CurrentSelectedDeItem = item.De;

            this.QdDeViewModelDataManager.同步定额分析表 = item.同步定额分析表;
            //获取定额说明
            this.QdDeViewModelDataManager.GetItemMemoData();
            //定额内容
            this.QdDeViewModelDataManager.GetItemRelativeData();

            item.DataTable = QdDeViewModelDataManager.DefaultItemRelativeDataDataTable;

            if (item.Parent is DeTreeItemViewModel)
            {
                DeTreeItemViewModel _DeChapterViewModel = (DeTreeItemViewModel)item.Parent;

                _DeChapterViewModel.InitDb();

                item.Description = QdDeViewModelDataManager.DefaultDescriptionData;

                _DeChapterViewModel.DataModel = QdDeViewModelDataManager.DefaultItemRelativeDataDataTable;

                // An empty table leaves ChapRichText at its previous value instead of indexing a
                // missing row; otherwise the first cell of the first row is parsed by ReadRichRet.
                if (QdDeViewModelDataManager.DefaultItemRelativeDataDataTable.Rows.Count > 0)
                _DeChapterViewModel.ChapRichText = _DeChapterViewModel.ReadRichRet(QdDeViewModelDataManager.DefaultItemRelativeDataDataTable.Rows[0][0].ToString());


                SelectedDeChapterOwndDeItems = _DeChapterViewModel.DeItemsView;
            }

            // CanExecute is asked with null, but Execute receives the selected item, so the
            // command's guard cannot depend on which item was picked.
            if (DoubleClickCommand!=null && DoubleClickCommand.CanExecute(null))
            DoubleClickCommand.Execute(item);
        }

        public event Action<DeItemViewModel> DeUserDoubleClickEvent;

        /// <summary>
        /// The event receives SelectedDeItem; with none picked (a chapter selected before any item)
        /// nothing is raised, as the handlers take the item.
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
        /// Protected, so only derived view models construct it; InitViewModelData runs before the
        /// derived constructor body.
        /// </summary>
        protected DeBaseViewModel()
        {
            InitViewModelData();
        }
    }
}
