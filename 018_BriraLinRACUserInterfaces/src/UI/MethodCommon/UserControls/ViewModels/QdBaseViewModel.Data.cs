using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Data;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using Microsoft.Practices.Prism.Events;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// The other half of the bill item picker's view model: the bill chapters (清单章节) of the rule
    /// database in use as a tree, their bill items (清单子目) as the list, and the items of a component
    /// type.
    /// </summary>
    public abstract partial class QdBaseViewModel
    {
        private QdTreeItemViewModel _selectedQdTreeItem;
        private ListCollectionView _qdItemsView;

        /// <summary>
        /// The add-in's event aggregator (the item detail area follows QdMingxiUpdateEvent).
        /// </summary>
        [Import]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Whether the search commands run: while the picker lists the database's items.
        /// </summary>
        public bool IsSelectedRrXMode
        {
            get { return this.QdDeViewModelDataManager.DbData != null; }
        }

        /// <summary>
        /// Every bill item the tree holds, or null before the tree is filled.
        /// </summary>
        public List<QdItemViewModel> Qditems { get; private set; }

        /// <summary>
        /// The chapter picked in the tree.
        /// </summary>
        public QdTreeItemViewModel SelectedQdTreeItem
        {
            get { return this._selectedQdTreeItem; }
            set
            {
                this._selectedQdTreeItem = value;
                this.RaisePropertyChanged(() => this.SelectedQdTreeItem);
            }
        }

        /// <summary>
        /// Every bill item, as a view the searches filter.
        /// </summary>
        public ListCollectionView QdItemsView
        {
            get { return this._qdItemsView; }
            set
            {
                this._qdItemsView = value;
                this.RaisePropertyChanged(() => this.QdItemsView);
            }
        }

        /// <summary>
        /// The list the searches filter: the items shown (a chapter's, or all).
        /// </summary>
        public ListCollectionView SearchedQdItems
        {
            get { return this.SelectedQdChapterOwndQdItems ?? this.QdItemsView; }
        }

        /// <summary>
        /// Builds the chapter tree (ItemsList) from the bill chapters and puts each bill item under
        /// its chapter.
        /// </summary>
        protected void FillQdTreeData()
        {
            var nodes = this.QdDeViewModelDataManager.GetChapters<ChapterQd>(ChapterItemType.Qd)
                .ToDictionary(chapter => chapter.Id, chapter => new QdTreeItemViewModel(chapter));
            var roots = new List<QdTreeItemViewModel>();
            foreach (var node in nodes.Values)
            {
                QdTreeItemViewModel parent;
                if (nodes.TryGetValue(node.Pid, out parent) && parent != node)
                {
                    parent.AddChild(node);
                }
                else
                {
                    roots.Add(node);
                }
            }
            this.Qditems = new List<QdItemViewModel>();
            foreach (var item in this.QdDeViewModelDataManager.GetItems<ItemQd>(ChapterItemType.Qd))
            {
                var itemViewModel = new QdItemViewModel(item);
                QdTreeItemViewModel chapter;
                if (nodes.TryGetValue(item.ChapterId, out chapter))
                {
                    chapter.AddQdItem(itemViewModel);
                }
                this.Qditems.Add(itemViewModel);
            }
            this.SelectedQdTreeItem = null;
            this.ItemsList = new System.Collections.ObjectModel.ObservableCollection<QdTreeItemViewModel>(roots);
        }

        /// <summary>
        /// Lists every bill item (no chapter picked).
        /// </summary>
        protected void FillQdItemsView()
        {
            this.QdItemsView = new ListCollectionView(this.Qditems ?? new List<QdItemViewModel>());
            this.SelectedQdChapterOwndQdItems = this.QdItemsView;
        }

        /// <summary>
        /// Lists the bill items related to the component type (their related components name its
        /// component class); the view sign is not used by this product's items.
        /// </summary>
        protected void FillQdZyData(ComponentType componentType, string viewSign)
        {
            var componentName = this.QdDeViewModelDataManager.GetComponentName(componentType);
            var items = this.QdDeViewModelDataManager.GetItems<ItemQd>(ChapterItemType.Qd)
                .Where(item => item.RelatedComponents != null && item.RelatedComponents.Contains(componentName))
                .Select(item => new QdItemViewModel(item))
                .ToList();
            this.Qditems = items;
            this.QdItemsView = new ListCollectionView(items);
            this.SelectedQdChapterOwndQdItems = this.QdItemsView;
        }
    }
}
