using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;

using Microsoft.Practices.Prism.ViewModel;

using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// Each import gets its own instance, so two screens using this view model never share search
    /// text, filters or the selected database.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class DeItemsViewModel : DeBaseViewModel
    {
        /// <summary>
        /// Name of the rule database in use.
        /// </summary>
        private string _currentDeDbName;

        public string CurrentDeDbName
        {
            get { return this._currentDeDbName; }
            set
            {
                if (this._currentDeDbName != value)
                {
                    this._currentDeDbName = value;
                    this.RaisePropertyChanged(() => this.CurrentDeDbName);
                }
            }
        }

        /// <summary>
        /// Whether the quota items come from the rule database in use. There is no setter: code
        /// writes the field and then raises IsActiveDeDb itself.
        /// </summary>
        private bool _isActiveDeDb;
        public bool IsActiveDeDb
        {
            get { return this._isActiveDeDb; }
        }

        private ObservableCollection<string> _deDbList;

        public ObservableCollection<string> DeDbList
        {
            get { return _deDbList; }
            set
            {
                if (_deDbList != value)
                {
                    _deDbList = value;
                    this.RaisePropertyChanged(() => this.DeDbList);
                }
            }
        }

        private string _currentProName;

        public string CurrentProName
        {
            get { return this._currentProName; }
            set
            {
                if (this._currentProName != value)
                {
                    this._currentProName = value;
                    this.RaisePropertyChanged(() => this.CurrentProName);
                }
            }
        }

        /// <summary>
        /// The lists start empty; the items are read when the picker is updated.
        /// </summary>
        private void InitBaseData()
        {
            this.DeDbList = new ObservableCollection<string>();
            this.ProfessionList = new ObservableCollection<string>();
        }

        private ObservableCollection<string> _professionList;
        public ObservableCollection<string> ProfessionList
        {
            get { return _professionList; }
            set
            {
                if (_professionList != value)
                {
                    _professionList = value;
                    this.RaisePropertyChanged(() => this.ProfessionList);
                }
            }
        }

        /// <summary>
        /// 更新定额Tree数据: the quota chapters and items of the rule database in use.
        /// </summary>
        public void UpdateDeTreeViewData()
        {
            this.FillDeTreeData();
            this.SearchCommandExecute(this.SearchText);
        }

        /// <summary>
        /// Shows the rule database in use and lists every quota item; a search filter (item numbers
        /// containing any of its words) is applied when given.
        /// </summary>
        private void SearchCommandExecute(string searchFilter)
        {
            this.CurrentDeDbName = this.QdDeViewModelDataManager.DbName;
            this.DeDbList = new ObservableCollection<string>(this.CurrentDeDbName == null ? new string[0] : new[] { this.CurrentDeDbName });
            // IsActiveDeDb has no setter: the field is written and the change raised here.
            this._isActiveDeDb = this.QdDeViewModelDataManager.IsActiveDb;
            this.RaisePropertyChanged(() => this.IsActiveDeDb);

            this.SelectedDeChapterOwndDeItems = new ListCollectionView(this.AllDeItems);
            this.SelectedDeChapterOwndDeItems.SortDescriptions.Add(new SortDescription("NumberText", ListSortDirection.Ascending));
            if (!string.IsNullOrEmpty(searchFilter))
            {
                SearchProperty("NumberText", searchFilter);
            }
        }

        private DelegateCommand<string> _searchIndexCommand;
        /// <summary>
        /// 按编号查询: lists every item again, filtered by the numbers.
        /// </summary>
        public DelegateCommand<string> SearchIndexCommand
        {
            get
            {
                return _searchIndexCommand ?? (_searchIndexCommand = new DelegateCommand<string>(p => this.SearchCommandExecute(p)));
            }
            set { _searchIndexCommand = value; }
        }
        private DelegateCommand<string> _searchTextCommand;
        /// <summary>
        /// 按文字查询: filters the list shown by SearchText.
        /// </summary>
        public DelegateCommand<string> SearchTextCommand
        {
            get
            {
                return _searchTextCommand ?? (_searchTextCommand = new DelegateCommand<string>(p => this.SearchCommandExecute()));
            }
            set { _searchTextCommand = value; }
        }

        /// <summary>
        /// Sets a filter on the current view. A row is shown if any space-separated word of
        /// SearchText occurs in its number, name or unit, ignoring case.
        /// </summary>
        private void SearchCommandExecute()
        {
            if(this.SelectedDeChapterOwndDeItems != null)
            {
                this.SelectedDeChapterOwndDeItems.Filter = new System.Predicate<object>(m =>
                {
                    // The words are split again for every row the filter checks. For "pipe 20",
                    // the words are "pipe" and "20"; doubled spaces give no empty word.
                    string[] transcodingText = this.SearchText.ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    var item = (DeItemViewModel)m;
                    if (transcodingText.Length == 0)
                    {
                        return true;
                    }

                    for (int i = 0; i < transcodingText.Length; i++)
                    {
                        if ((item.NumberText ?? string.Empty).ToLowerInvariant().Contains(transcodingText[i]) ||
                        (item.Name ?? string.Empty).ToLowerInvariant().Contains(transcodingText[i]) ||
                        (item.Unit ?? string.Empty).ToLowerInvariant().Contains(transcodingText[i]))
                        {
                            return true;
                        }
                    }

                    return false;
                });
            }
        }

        /// <summary>
        /// A row is shown if the named property contains any word of searchCondition, ignoring
        /// case. Rows whose value is null are matched on Unit instead.
        /// </summary>
        private void SearchProperty(string property, string searchCondition)
        {
            if (this.SelectedDeChapterOwndDeItems != null)
            {
                this.SelectedDeChapterOwndDeItems.Filter = new System.Predicate<object>(m =>
                {
                    string[] searchConditionList = searchCondition.ToLower().Split(' ');
                    //判断数组是否存在，如果不存在给其赋值
                    if (searchConditionList.Count() <= 0)
                        searchConditionList = new string[] { searchCondition.ToLower() };
                    //通过数组获取属性数量，一次比较属性
                    for (int i = 0; i < searchConditionList.Length; i++)
                    {
                        // The property is read by reflection, so an unknown property name throws.
                        object obj = m.GetType().GetProperty(property).GetValue(m, null);
                        //如果属性的值不为null，使用属性的值进行比较;如果属性的值为null就使用Unit的值进行比较
                        //如果匹配成功则返回true显示行
                        if (obj != null)
                        {
                            if (obj.ToString().ToLower().Contains(searchConditionList[i]) == true)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if ((((DeItemViewModel)m).Unit ?? string.Empty).ToLower().Contains(searchConditionList[i]) == true)
                            {
                                return true;
                            }
                        }
                    }
                    //如果匹配不成功则返回false不显示行
                    return false;
                });
            }
        }
        /// <summary>
        /// 调用单指标搜索功能
        /// </summary>
        /// <param name="searchCondition">匹配条件</param>
        /// <param name="propertyList">属性名</param>
        /// <param name="searchConditionList">各属性的匹配条件</param>
        private void SearchProperty(string searchCondition, string[] propertyList, string[] searchConditionList)
        {
            if (this.SelectedDeChapterOwndDeItems != null)
            {
                this.SelectedDeChapterOwndDeItems.Filter = new System.Predicate<object>( m =>
                {
                    for(int i = 0;i < propertyList.Length;i++)
                    {
                        object obj = m.GetType().GetProperty(propertyList[i]).GetValue(m, null);

                        if (obj != null)
                        {
                            if(obj.ToString().ToLower().Contains(searchConditionList[i]) == true)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if((((DeItemViewModel)m).Unit ?? string.Empty).ToLower().Contains(searchCondition) == true)
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                });
            }
        }

        /// <summary>
        /// This event is never raised in the code shown here.
        /// </summary>
        public event Action<ChapterItemType, string> DeDbChangedEvent;

        private ChapterItemType GetItemType()
        {
            return ChapterItemType.Cl;
        }

        public DeItemsViewModel()
        {
            this.SearchIndexCommand = new DelegateCommand<string>((p) =>
            {
                this.SearchCommandExecute(p);
            });

            this.SearchTextCommand = new DelegateCommand<string>((p) =>
            {
                this.SearchCommandExecute();
            });
            
            this.InitBaseData();
        }
    }
}
