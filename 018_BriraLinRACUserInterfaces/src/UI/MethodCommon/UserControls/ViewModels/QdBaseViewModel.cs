/*
 * Provides the base state and commands for a bill-item (Qd) picker. It holds the shared
 * QdDeViewModelDataManager, the opened item base, the chapter tree list, the item view of the
 * selected chapter and the selected item. SelectCommand takes a tree node and builds the view and
 * the selected item from it. A double-click raises QdUserDoubleClickEvent with that item. A
 * PropertyChanged handler, added in the constructor, copies the project ids from QdBaseData and
 * the project menu into the data manager whenever the base or the selection changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using BriraLin.RAC.Common.Common;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.Api;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// Class：定额基带界面模型
    /// </summary>
    public abstract partial class QdBaseViewModel : NotificationObject
    {
        /// <summary>
        /// Each picker starts with its own manager. SetQdDeDataManager swaps in the one its window
        /// shares.
        /// </summary>
        private QdDeViewModelDataManager _qdDeViewModelDataManager = new QdDeViewModelDataManager();
        public QdDeViewModelDataManager QdDeViewModelDataManager
        {
            get { return this._qdDeViewModelDataManager; }
            // The setter raises no change notification. It copies the project ids only if
            // QdBaseData is already set. Otherwise the PropertyChanged handler copies them later,
            // once both QdBaseData and SelectedQdItem are set.
            set 
            { 
                this._qdDeViewModelDataManager = value;
                if (this.QdBaseData != null)
                {
                    this.QdDeViewModelDataManager.ProId = this.QdBaseData.pro_id;
                    this.QdDeViewModelDataManager.CurrentProId = this.QdBaseData.pro_id;
                    this.QdDeViewModelDataManager.SbCurrentProId = MainMenuItemViewModelCacheManager.GetInstance().ProjectMainMenuItemViewModel.pro_id;
                }
            }
        }

        /// <summary>
        /// Hands the picker the data manager its window shares.
        /// </summary>
        public void SetQdDeDataManager(QdDeViewModelDataManager qdDeDataManager)
        {
            this.QdDeViewModelDataManager = qdDeDataManager;
        }

        private MainMenuItemViewModel _qdBaseData;
        /// <summary>
        /// The item base (定额基带) the picker lists, once one is opened.
        /// </summary>
        public MainMenuItemViewModel QdBaseData
        {
            get { return this._qdBaseData; }
            set
            {
                this._qdBaseData = value;
                this.RaisePropertyChanged(() => this.QdBaseData);
            }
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
                    // CanExecute is false for a null node, so the command does nothing until a
                    // node is passed.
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
        /// 当DataGrid被选中时传入SelectableTreeNode
        /// </summary>
        /// <param name="selectableItem"></param>
        protected void SelectCommandExecute(SelectableTreeNode selectableItem)
        {
            // The node must be a QdTreeItemViewModel, or the cast throws.
            if (selectableItem != null)
            {
                //选择的选项转为ChapterItemManager类型
                ItemQd item = ((QdTreeItemViewModel)selectableItem).QdItem.Item;
                if(item != null)
                {
                    // Only this exact string is changed: it gets one more ":1" segment. Any other
                    // value is left as it is.
                    if(item.ExpandCoe == "1.5:1.25*1.4:1:1:1")
                    {
                        item.ExpandCoe = "1.5:1.25*1.4:1:1:1:1";
                    }
                }

                // The chapter's bill items become the list shown.
                this.SelectedQdTreeItem = (QdTreeItemViewModel)selectableItem;
                // A new view is built for each selection, so a filter set on the previous
                // chapter's view is not carried over.
                this.SelectedQdChapterOwndQdItems = new ListCollectionView(this.SelectedQdTreeItem.QdItems);

                // This wraps the chapter's item even when it is null. Setting it raises
                // PropertyChanged, and the handler added in InitBaseData then updates the project
                // ids.
                this.SelectedQdItem = new QdItemViewModel(item);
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
            // A double-click does nothing unless an item with a non-null Item is selected and at
            // least one handler is attached.
            if (this.SelectedQdItem != null && this.SelectedQdItem.Item != null)
            {
                if (this.QdUserDoubleClickEvent != null)
                {
                    this.QdUserDoubleClickEvent(this.SelectedQdItem);
                }
            }
        }

        public event Action<QdItemViewModel> QdUserDoubleClickEvent;

        /// <summary>
        /// 定额基带中，重构数据，只有定额基价部分
        /// </summary>
        private void RefreshChapterDataExceptQdBase()
        {
            // An undefined database type clears the item view. It writes the field and raises the
            // notification itself.
            ProDbType proDbType = this.QdDeViewModelDataManager.ProDbType;
            if (proDbType == ProDbType.Undefined)
            {
                this._selectedQdChapterOwndQdItems = null;
                this.RaisePropertyChanged(() => this.SelectedQdChapterOwndQdItems);
                return;
            }

            switch (proDbType)
            {
                case ProDbType.Fj:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 当定额基带被打开时，初始化数据
        /// </summary>
        private void InitBaseData()
        {
            // The handler stays attached for the object's lifetime. It runs on every change
            // notification but acts only on these two properties, and only once both are non-null.
            // Both branches write the same three ids.
            this.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "QdBaseData" || e.PropertyName == "SelectedQdItem")
                    {
                        if (this.QdBaseData != null && this.SelectedQdItem != null)
                        {
                            if (this.SelectedQdItem.Owner == OwnerShip.Ma)
                            {
                                this.QdDeViewModelDataManager.ProId = this.QdBaseData.pro_id;
                                this.QdDeViewModelDataManager.SbCurrentProId = MainMenuItemViewModelCacheManager.GetInstance().ProjectMainMenuItemViewModel.pro_id;
                                this.QdDeViewModelDataManager.CurrentProId = this.QdBaseData.pro_id;
                            }
                            else
                            {
                                this.QdDeViewModelDataManager.ProId = this.QdBaseData.pro_id;
                                this.QdDeViewModelDataManager.SbCurrentProId = MainMenuItemViewModelCacheManager.GetInstance().ProjectMainMenuItemViewModel.pro_id;
                                this.QdDeViewModelDataManager.CurrentProId = this.QdBaseData.pro_id;
                            }
                        }
                    }
                };
        }

        protected QdBaseViewModel()
        {
            // The double-click command has no parameter and acts on SelectedQdItem.
            this.DoubleClickCommand = new DelegateCommand(this.ItemDoubleClickExecute);
            this.InitBaseData();
        }
    }
}
