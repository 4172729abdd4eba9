using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// Class：定额基带界面模型
    /// </summary>
    public abstract partial class QdBaseViewModel : NotificationObject
    {
        private QdDeViewModelDataManager _qdDeViewModelDataManager = new QdDeViewModelDataManager();
        /// <summary>
        /// The chapters and items the picker lists (those of the rule database in use).
        /// </summary>
        public QdDeViewModelDataManager QdDeViewModelDataManager
        {
            get { return this._qdDeViewModelDataManager; }
            set { this._qdDeViewModelDataManager = value; }
        }

        /// <summary>
        /// Hands the picker the data manager its window shares.
        /// </summary>
        public void SetQdDeDataManager(QdDeViewModelDataManager qdDeDataManager)
        {
            this.QdDeViewModelDataManager = qdDeDataManager;
        }

        private ObservableCollection<QdTreeItemViewModel> _itemsList = new ObservableCollection<QdTreeItemViewModel>();
        /// <summary>
        /// 章节项LISTVIEW数量集合/RIGHTDWON
        /// </summary>
        public ObservableCollection<QdTreeItemViewModel> ItemsList
        {
            get { return this._itemsList; }
            set 
            { 
                this._itemsList = value;
                this.RaisePropertyChanged(() => this.ItemsList);
            }
        }

        /// <summary>
        /// No setter guard is used, so every assignment raises a change, even setting null again.
        /// </summary>
        private ListCollectionView _selectedQdChapterOwndQdItems; //--->用于GRIDIndex搜索功能
        public ListCollectionView SelectedQdChapterOwndQdItems
        {
            get { return this._selectedQdChapterOwndQdItems; }
            set
            {
                this._selectedQdChapterOwndQdItems = value;
                this.RaisePropertyChanged(() => this.SelectedQdChapterOwndQdItems);
            }
        }

        private QdItemViewModel _selectedQdItem;
        public QdItemViewModel SelectedQdItem
        {
            get { return this._selectedQdItem; }
            set 
            { 
                this._selectedQdItem = value;
                this.RaisePropertyChanged(() => this.SelectedQdItem);
            }
        }

        private DelegateCommand<SelectableTreeNode> _selectCommand;
        public DelegateCommand<SelectableTreeNode> SelectCommand
        {
            get
            {
                if (_selectCommand == null)
                {
                    // The can-execute check blocks null nodes. The cast below still assumes the
                    // node is a QdTreeItemViewModel.
                    _selectCommand = new DelegateCommand<SelectableTreeNode>(p => this.SelectCommandExecute(p), p => p != null);
                }
                return _selectCommand;
            }
            set
            {
                this._selectCommand = value;
                this.RaisePropertyChanged(() => this.SelectCommand);
            }
        }

        /// <summary>
        /// 当章节树节点被选中时传入SelectableTreeNode: the chapter's bill items become the list shown.
        /// </summary>
        /// <param name="selectableItem"></param>
        protected void SelectCommandExecute(SelectableTreeNode selectableItem)
        {
            var chapter = selectableItem as QdTreeItemViewModel;
            if (chapter != null)
            {
                this.SelectedQdTreeItem = chapter;
                this.SelectedQdChapterOwndQdItems = new ListCollectionView(chapter.QdItems);
            }
        }

        private ICommand _itemDoubleClickCommand;
        public ICommand DoubleClickCommand
        {
            get { return _itemDoubleClickCommand; }
            set
            {
                _itemDoubleClickCommand = value;
                this.RaisePropertyChanged(() => this.DoubleClickCommand);
            }
        }

        private void ItemDoubleClickExecute()
        {
            // Double-click does nothing unless there is a selected item and at least one
            // subscriber.
            if (this.SelectedQdItem != null)
            {
                if (this.QdUserDoubleClickEvent != null)
                {
                    this.QdUserDoubleClickEvent(this.SelectedQdItem);
                }
            }
        }

        public event Action<QdItemViewModel> QdUserDoubleClickEvent;

        /// <summary>
        /// 重构数据: with no rule database in use the item view is cleared.
        /// </summary>
        private void RefreshChapterDataExceptQdBase()
        {
            if (this.QdDeViewModelDataManager.DbData == null)
            {
                this._selectedQdChapterOwndQdItems = null;
                this.RaisePropertyChanged(() => this.SelectedQdChapterOwndQdItems);
            }
        }

        /// <summary>
        /// 当清单选择项改变时，通知子目明细（工作内容、计算规则）
        /// </summary>
        private void InitBaseData()
        {
            this.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "SelectedQdItem" && this.SelectedQdItem != null && this.SelectedQdItemChanged != null)
                    {
                        this.SelectedQdItemChanged(this.SelectedQdItem);
                    }
                };
        }

        /// <summary>
        /// 清单选择项改变: the detail panels (work content, calculation rule) follow it.
        /// </summary>
        public event Action<QdItemViewModel> SelectedQdItemChanged;

        protected QdBaseViewModel()
        {
            // The double-click command is created before the handler is hooked up, and this order
            // holds for every derived view model.
            this.DoubleClickCommand = new DelegateCommand(this.ItemDoubleClickExecute);
            this.InitBaseData();
        }
    }
}
