using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.De;
using BriraLin.RAC.UserInterfaces.Common;
namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels
{
    /// <summary>
    /// A read-only wrapper over ItemDe. Every property reads the wrapped item, so de must not be
    /// null.
    /// </summary>
    public class DeItemViewModel
    {
        private readonly ItemDe _itemDe;

        public DeItemViewModel(ItemDe de)
        {
            _itemDe = de;
        }

        #region 需要绑定的属性

        /// <summary>
        ///     获取编号字符串
        /// </summary>
        public string NumberText
        {
            get { return _itemDe.NumberText; }
        }

        /// <summary>
        ///     获取名称
        /// </summary>
        public string Name
        {
            get { return _itemDe.Name; }
        }

        /// <summary>
        ///     获取单位
        /// </summary>
        public string Unit
        {
            get { return _itemDe.Unit; }
        }

        /// <summary>
        ///     获取是否是措施子目
        /// </summary>
        public bool IsCs
        {
            get { return _itemDe.IsCs; }
        }

        /// <summary>
        ///     Whether the item is kept for a component instance (else for a part)
        /// </summary>
        public bool IsInstance { get; set; }

        /// <summary>
        ///     获取定额子目
        /// </summary>
        public ItemDe De
        {
            get { return _itemDe; }
        }

        /// <summary>
        ///     The chapter the item stands in (set when the chapter takes it)
        /// </summary>
        public DeTreeItemViewModel Parent { get; set; }

        /// <summary>
        ///     The id of the item the row stands under: a quota item stands under none ("0")
        /// </summary>
        public string ParentId
        {
            get { return "0"; }
        }

        /// <summary>
        ///     子目归属 (OwnerShip); none for the rule database's quota items
        /// </summary>
        public string OwnerShip { get; set; }

        /// <summary>
        ///     同步定额分析表: whether the item's content (定额内容) is read with it
        /// </summary>
        public bool 同步定额分析表
        {
            get { return true; }
        }

        /// <summary>
        ///     定额内容, as last read
        /// </summary>
        public System.Data.DataTable DataTable { get; set; }

        /// <summary>
        ///     定额说明, as last read
        /// </summary>
        public string Description { get; set; }

        #endregion
    }

    /// <summary>
    ///     定额树或列表对象
    /// </summary>
    public class DeTreeItemViewModel : SelectableContentNode<DeItemViewModel>
    {
        private readonly ChapterDe _chapterDe;
        private List<DeItemViewModel> _deItems;
        private System.Windows.Data.ListCollectionView _deItemsView;

        public DeTreeItemViewModel(ChapterDe chapterDe)
        {
            _chapterDe = chapterDe;
        }

        #region 属性

        /// <summary>
        ///     获取节点名称
        /// </summary>
        public string Name
        {
            get { return _chapterDe.Name; }
        }

        /// <summary>
        ///     获取ID
        /// </summary>
        public int Id
        {
            get { return _chapterDe.Id; }
        }

        /// <summary>
        ///     获取节点PID
        /// </summary>
        public int Pid
        {
            get { return _chapterDe.ParentId; }
        }

        /// <summary>
        ///     获取儿子节点ID集合
        /// </summary>
        public IList<int> ChildrenIds
        {
            // A new list is built on every read, so adding to the result does not change the
            // chapter.
            get { return _chapterDe.Children.ToList(); }
        }

        /// <summary>
        ///     获取子目集合
        /// </summary>
        public List<DeItemViewModel> DeItems
        {
            get { return _deItems; }
        }

        /// <summary>
        ///     获取定额ItemsView
        /// </summary>
        public System.Windows.Data.ListCollectionView DeItemsView
        {
            get { return _deItemsView; }
        }

        /// <summary>
        ///     定额内容 of the item last picked in the chapter
        /// </summary>
        public System.Data.DataTable DataModel { get; set; }

        /// <summary>
        ///     章节说明 (the text of the chapter the item's content names first)
        /// </summary>
        public string ChapRichText { get; set; }

        #endregion

        /// <summary>
        ///     Clears what the chapter showed of the item picked before
        /// </summary>
        public void InitDb()
        {
            DataModel = null;
            ChapRichText = null;
        }

        /// <summary>
        ///     The chapter text as shown: the text as it is written
        /// </summary>
        public string ReadRichRet(string text)
        {
            return text;
        }

        /// <summary>
        ///     添加子节点
        /// </summary>
        /// <param name="viewModel"></param>
        public void AddChild(DeTreeItemViewModel viewModel)
        {
            Children.Add(viewModel);
            viewModel.Parent = this;
        }

        /// <summary>
        ///     填充定额清单
        /// </summary>
        /// <param name="viewModels"></param>
        public void FillDeItems(List<DeItemViewModel> viewModels)
        {
            // Only the first call takes effect. Later calls are ignored, so the list and its view
            // are never replaced.
            if (_deItems == null)
            {
                _deItems = viewModels;
                _deItems.ForEach(item => item.Parent = this);

                //初始化子目列表的绑定DeItemsView对象
                _deItemsView = new System.Windows.Data.ListCollectionView(_deItems);
            }
        }

        /// <summary>
        ///     添加定额清单
        /// </summary>
        /// <param name="viewModel"></param>
        public void AddDeItem(DeItemViewModel viewModel)
        {
            // Items added here before FillDeItems create the list without a view, and FillDeItems
            // then does nothing, so DeItemsView stays null.
            _deItems = _deItems ?? new List<DeItemViewModel>();
            _deItems.Add(viewModel);
            viewModel.Parent = this;
        }
    }
}
