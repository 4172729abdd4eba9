using System.Windows.Data;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels
{
    /// <summary>
    /// Tree node for one chapter of bill-of-quantity items; its name, ids and child ids all read
    /// through to the wrapped ChapterQd rather than keeping copies.
    /// </summary>
    public class QdTreeItemViewModel : Common.SelectableTreeNode
    {
        private readonly ChapterQd _currentChapterQd;
        
        private List<QdItemViewModel> _qdItems;

        public QdTreeItemViewModel(ChapterQd node)
        {
            _currentChapterQd = node;
        }

        /// <summary>
        /// 节点(章)名称……SelectableTreeNode的NameStr
        /// </summary>
        public string Name { get { return _currentChapterQd.Name; } }

        public int Id { get { return _currentChapterQd.Id; } }

        public int Pid { get { return _currentChapterQd.ParentId; } }

        public IList<int> ChildrenIds { get { return _currentChapterQd.Children; } }

        /// <summary>
        /// 此章节下的清单项
        /// </summary>
        public List<QdItemViewModel> QdItems
        {
            get
            {
                if (_qdItems == null)
                {
                    _qdItems = new List<QdItemViewModel>();
                }

                return _qdItems;
            }
        }

        /// <summary>
        /// The bill item the chapter node stands for: its first bill item, else the first under its
        /// sub-chapters; null when there is none.
        /// </summary>
        public QdItemViewModel QdItem
        {
            get { return QdItems.Count > 0 ? QdItems[0] : Children.OfType<QdTreeItemViewModel>().Select(c => c.QdItem).FirstOrDefault(i => i != null); }
        }

        /// <summary>
        /// Built over QdItems when first read, and rebuilt when QdItems is replaced.
        /// </summary>
        private ListCollectionView _qdItemsView;

        /// <summary>
        /// 树节点(章)的清单项
        /// </summary>
        public ListCollectionView QdItemsView
        {
            get
            {
                if (_qdItemsView == null || _qdItemsView.SourceCollection != QdItems)
                {
                    _qdItemsView = new ListCollectionView(QdItems);
                }

                return _qdItemsView;
            }
        }

        /// <summary>
        /// 添加子节点(章)
        /// </summary>
        /// <param name="child">要添加的子节点(章)</param>
        public void AddChild(QdTreeItemViewModel child)
        {
            Children.Add(child);
            // Keeps the ChapterQd's own child id list in step with the view tree (once per child, as
            // the tree is built again each time the picker opens).
            if (!_currentChapterQd.Children.Contains(child.Id))
            {
                _currentChapterQd.Children.Add(child.Id);
            }
        }

        /// <summary>
        /// 填充清单项
        /// </summary>
        /// <param name="qdItems">待填充的清单项</param>
        public void FillQdItems(List<QdItemViewModel> qdItems)
        {
            // Replaces the list by reference, so later AddQdItem calls write into the caller's
            // list; passing null makes QdItems start a fresh empty list.
            _qdItems = qdItems;
        }

        /// <summary>
        /// 添加清单项
        /// </summary>
        /// <param name="item">待添加的清单项</param>
        public void AddQdItem(QdItemViewModel item)
        {
            if (_qdItems == null)
            {
                _qdItems = new List<QdItemViewModel>();
            }

            _qdItems.Add(item); //平铺, 不计算等级
        }
    }
}
