using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.De;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// The other half of the quota item picker's view model: the quota chapters (定额章节) of the rule
    /// database in use as a tree with their quota items (定额子目), and the quota items of a component
    /// type.
    /// </summary>
    public abstract partial class DeBaseViewModel
    {
        private string _searchText = string.Empty;

        /// <summary>
        /// The text the searches look for (words separated by spaces).
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value ?? string.Empty;
                RaisePropertyChanged(() => SearchText);
            }
        }

        /// <summary>
        /// Every quota item the tree holds.
        /// </summary>
        public List<DeItemViewModel> AllDeItems { get; protected set; }

        /// <summary>
        /// The quota chapters and items: those of the quota chapter set, else the quota chapters the
        /// bill chapter set holds beside its bill items.
        /// </summary>
        private ChapterItemType DeChapterItemType
        {
            get
            {
                return QdDeViewModelDataManager.GetItems<ItemDe>(ChapterItemType.De).Any() ? ChapterItemType.De : ChapterItemType.Qd;
            }
        }

        private void InitViewModelData()
        {
            AllDeItems = new List<DeItemViewModel>();
            SelectCommand = new DelegateCommand<SelectableTreeNode>(SelectCommandExecute);
            DoubleClickCommand = new DelegateCommand(DouleClickCommandExecute);
        }

        /// <summary>
        /// Builds the chapter tree (ItemsList) from the quota chapters and puts each quota item under
        /// its chapter; the list shows every item.
        /// </summary>
        protected void FillDeTreeData()
        {
            var type = DeChapterItemType;
            var nodes = QdDeViewModelDataManager.GetChapters<ChapterDe>(type).ToDictionary(c => c.Id, c => new DeTreeItemViewModel(c));
            var roots = new List<DeTreeItemViewModel>();
            foreach (var node in nodes.Values)
            {
                DeTreeItemViewModel parent;
                if (nodes.TryGetValue(node.Pid, out parent) && parent != node)
                {
                    parent.AddChild(node);
                }
                else
                {
                    roots.Add(node);
                }
            }
            var items = new List<DeItemViewModel>();
            var byChapter = new Dictionary<int, List<DeItemViewModel>>();
            foreach (var item in QdDeViewModelDataManager.GetItems<ItemDe>(type))
            {
                var itemViewModel = new DeItemViewModel(item);
                items.Add(itemViewModel);
                if (!byChapter.ContainsKey(item.ChapterId)) byChapter[item.ChapterId] = new List<DeItemViewModel>();
                byChapter[item.ChapterId].Add(itemViewModel);
            }
            foreach (var pair in byChapter)
            {
                DeTreeItemViewModel chapter;
                if (nodes.TryGetValue(pair.Key, out chapter)) chapter.FillDeItems(pair.Value);
            }
            foreach (var node in nodes.Values)
            {
                node.Content = FirstDeItem(node);
            }
            AllDeItems = items;
            ItemsList = new ObservableCollection<DeTreeItemViewModel>(roots);
            SelectedDeChapterOwndDeItems = new System.Windows.Data.ListCollectionView(AllDeItems);
        }

        /// <summary>
        /// The item a chapter node stands for: its first quota item, else the first under it.
        /// </summary>
        private static DeItemViewModel FirstDeItem(DeTreeItemViewModel node)
        {
            return node.DeItems != null && node.DeItems.Count > 0
                ? node.DeItems[0]
                : node.Children.OfType<DeTreeItemViewModel>().Select(FirstDeItem).FirstOrDefault(item => item != null);
        }

        /// <summary>
        /// Lists the quota items related to the component type (their related components name its
        /// component class).
        /// </summary>
        protected void FillDeZyData(ComponentType componentType)
        {
            var componentName = QdDeViewModelDataManager.GetComponentName(componentType);
            AllDeItems = QdDeViewModelDataManager.GetItems<ItemDe>(DeChapterItemType)
                .Where(item => item.RelatedComponents != null && item.RelatedComponents.Contains(componentName))
                .Select(item => new DeItemViewModel(item))
                .ToList();
            SelectedDeChapterOwndDeItems = new System.Windows.Data.ListCollectionView(AllDeItems);
        }
    }
}
