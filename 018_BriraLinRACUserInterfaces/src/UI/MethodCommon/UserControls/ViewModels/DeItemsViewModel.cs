/*
 * Supplies the list of quota items for a picker, and filters that list as the user types. The
 * constructor loads every item from FjItemController into the shared QdDeViewModelDataManager.
 * UpdateDeTreeViewData fills the chapter tree, then calls SearchCommandExecute(string), which
 * builds SelectedDeChapterOwndDeItems from the top-level items (ParentId "0") in AllDeItems,
 * sorted by OwnerShip. That call also sets ProfessionList and IsActiveDeDb to suit the current
 * screen. The view then narrows the list with SearchTextCommand, which uses the parameterless
 * SearchCommandExecute, or with one of the SearchProperty overloads. Each of these replaces the
 * view's Filter predicate.
 */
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
using BriraLin.RAC.Core.Api;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    /// NonShared means MEF builds a new instance for each import. Every picker therefore runs the
    /// constructor again and fetches the whole item list again.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class DeItemsViewModel : DeBaseViewModel
    {
        /// <summary>
        /// Name of the rule database in use. The search commands stop with a prompt while it is
        /// null.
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
        /// This is false on the Sys and Glf screens and true otherwise. There is no setter, so the
        /// search code writes this field and raises IsActiveDeDb itself.
        /// </summary>
        private bool _isActiveDeDb;
        public bool IsActiveDeDb
        {
            get { return this._isActiveDeDb; }
        }

        /// <summary>
        /// Holds the names of every calculation database that DmAPIService reports. It stays null
        /// until the first non-empty search loads it.
        /// </summary>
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

        /// <summary>
        /// When CurrentDeDbName is not in DeDbList, this name is looked up instead. If neither name
        /// is found, the search stops with a message.
        /// </summary>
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

        private void InitBaseData()
        {
            // The list goes into the shared data manager, so later calls in this class use it
            // instead of asking the controller again.
            this.QdDeViewModelDataManager.DeProItemsList = FjItemController.GetInstance().GetAllFjProItemData();
        }

        /// <summary>
        /// Starts with three fee categories. The Glf screen keeps only the first one, and the Sys
        /// screen empties the list.
        /// </summary>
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
        /// 更新人材机Tree数据
        /// </summary>
        public void UpdateDeTreeViewData()
        {
            // The quota chapters of the rule database in use, with their items, make the tree.
            this.FillDeTreeData();

            // FillDeTreeData runs first; the item list is reloaded only if it is missing. The
            // search call then runs with Ma, so when no search text is set the picker stays active
            // and shows all three categories.
            if (this.QdDeViewModelDataManager.DeProItemsList == null)
                this.QdDeViewModelDataManager.DeProItemsList = FjItemController.GetInstance().GetAllFjProItemData();

            this.SearchCommandExecute(OwnerShip.Ma);
        }

        private void SearchCommandExecute(string searchFilter)
        {
            // Uses the cached list when the manager has one. Otherwise it fetches from the
            // controller without storing the result, so the next call fetches again.
            this.AllDeItems = this.QdDeViewModelDataManager.DeProItemsList != null 
                ? this.QdDeViewModelDataManager.DeProItemsList : FjItemController.GetInstance().GetAllFjProItemData();
            if (string.IsNullOrEmpty(this.SearchText))
            {
                // Only rows whose ParentId is "0" go into the view. The SortDescription names the
                // OwnerShip property, so rows are grouped by ownership in ascending string order.
                this.SelectedDeChapterOwndDeItems = new ListCollectionView(this.AllDeItems.FindAll(m=>m.ParentId == "0"));
                this.SelectedDeChapterOwndDeItems.SortDescriptions.Add(new SortDescription("OwnerShip", ListSortDirection.Ascending));
                // The field is set to true before the switch, so screens the switch does not name,
                // such as Ma, stay active.
                this._isActiveDeDb = true;
                // The backing field is written directly and ProfessionList is raised by hand. The
                // Sys case below swaps in a new collection through the setter, which raises again.
                this._professionList = new ObservableCollection<string> { "设备费","主材费","辅材费" };
                this.RaisePropertyChanged(() => this.ProfessionList);
                //如果是专业界面则变灰
                switch(searchFilter)
                {
                    // The Sys screen disables the picker and sets an empty category list through
                    // the setter. That raises ProfessionList a second time, after the raise above.
                    case OwnerShip.Sys:
                        this._isActiveDeDb = false;
                        this.ProfessionList = new ObservableCollection<string>();
                        break;
                    // The Glf screen edits the collection it has just raised, so a bound control
                    // sees the two removals as collection changes rather than as a new list.
                    case OwnerShip.Glf:
                        this._isActiveDeDb = false;
                        this._professionList.Remove("主材费");
                        this._professionList.Remove("辅材费");
                        break;
                }
                // The database name is read from the controller again on every empty search. Later
                // non-empty searches rely on it not being null.
                this.CurrentDeDbName = FjItemController.GetInstance().GetCurrentFjDbName();
                // This is raised after the switch, so bindings read the final value of the field.
                this.RaisePropertyChanged(() => this.IsActiveDeDb);
            }
            else
            {
                // The list of database names is loaded once and then reused for later searches on
                // this path.
                if(this.DeDbList == null)
                {
                    this.DeDbList = new ObservableCollection<string>(DmAPIService.Instance.Service.GetAllFjCalDb().ConvertAll(calDbData => calDbData.DbName));
                }

                // With no current database name, the user is prompted and the view is not rebuilt,
                // so any previous view and filter stay in place.
                if(this.DeDbList == null || this.CurrentDeDbName == null)
                {
                    MessageBox.Show(LanguageKeyCollection.ResourceManager.GetString(LanguageKeyCollection.stringSelectFjDb));
                    return;
                }

                // Rebuilding the view drops any filter set before. The next SearchProperty or
                // search-text call has to apply its filter again.
                this.SelectedDeChapterOwndDeItems = new ListCollectionView(this.AllDeItems.FindAll(m => m.ParentId == "0"));
                this.SelectedDeChapterOwndDeItems.SortDescriptions.Add(new SortDescription("OwnerShip", ListSortDirection.Ascending));
            }
        }

        private DelegateCommand<string> _searchIndexCommand;
        public DelegateCommand<string> SearchIndexCommand
        {
            get
            {
                // The command is built here only if the field is still null when the getter runs.
                // The constructor assigns a command through the setter first.
                if (_searchIndexCommand == null)
                {
                    _searchIndexCommand = new DelegateCommand<string>(
                        (p) =>
                        {
                            // The item list is resolved before the branch, so both branches and
                            // the filtering step below work on the same AllDeItems.
                            this.AllDeItems = this.QdDeViewModelDataManager.DeProItemsList != null
                                ? this.QdDeViewModelDataManager.DeProItemsList: FjItemController.GetInstance().GetAllFjProItemData();
                            //如果条件不为空则进行查询
                            if (this.SearchText != "")
                            {
                                // On a non-empty search the database list is read again every
                                // time. If no database name is set, the return leaves only this
                                // inner action, and the command goes on to the ownership check
                                // below.
                                new Action(() =>
                                {
                                    this.DeDbList = new ObservableCollection<string>(DmAPIService.Instance.Service.GetAllFjCalDb().ConvertAll(calDbData => calDbData.DbName));

                                    if (this.DeDbList == null || this.CurrentDeDbName == null)
                                    {
                                        MessageBox.Show(LanguageKeyCollection.ResourceManager.GetString(LanguageKeyCollection.stringSelectFjDb));
                                        return;
                                    }
                                    this.SelectedDeChapterOwndDeItems = new ListCollectionView(this.AllDeItems.FindAll(m => m.ParentId == "0"));
                                    this.SelectedDeChapterOwndDeItems.SortDescriptions.Add(new SortDescription("OwnerShip", ListSortDirection.Ascending));
                                })();

                            }
                            else
                            {
                                // An empty search resets the picker to match the screen from
                                // PnlIndexCompleteViewModel. It then rebuilds an unfiltered view
                                // and leaves the command, so no property filter is applied.
                                new Action(() =>
                                {
                                    this._isActiveDeDb = true;
                                    this._professionList = new ObservableCollection<string> { "设备费", "主材费", "辅材费" };
                                    this.RaisePropertyChanged(() => this.ProfessionList);
                                    //如果是专业界面则变灰
                                    switch (PnlIndexCompleteViewModel.Instance.CurrentSelectedItemName)
                                    {
                                        case OwnerShip.Sys:
                                            this._isActiveDeDb = false;
                                            this.ProfessionList = new ObservableCollection<string>();
                                            break;
                                        case OwnerShip.Glf:
                                            this._isActiveDeDb = false;
                                            this._professionList.Remove("主材费");
                                            this._professionList.Remove("辅材费");
                                            break;
                                    }
                                    this.CurrentDeDbName = FjItemController.GetInstance().GetCurrentFjDbName();
                                    this.RaisePropertyChanged(() => this.IsActiveDeDb);
                                    this.SelectedDeChapterOwndDeItems = new ListCollectionView(this.AllDeItems.FindAll(m => m.ParentId == "0"));
                                    this.SelectedDeChapterOwndDeItems.SortDescriptions.Add(new SortDescription("OwnerShip", ListSortDirection.Ascending));
                                })();

                                return;
                            }

                            // On the Ma screen the filter key is a database name, not the typed
                            // text. For example, with DeDbList ["A","B"], CurrentDeDbName "C" and
                            // CurrentProName "B", the index is 1. Both properties are then
                            // compared with "B".
                            if(PnlIndexCompleteViewModel.Instance.CurrentSelectedItemName == OwnerShip.Ma)
                            {
                                // IndexOf returns -1 when the name is not in the list, and also
                                // when the name is null.
                                int deDbIndex = this.DeDbList.IndexOf(this.CurrentDeDbName);

                                if (deDbIndex == -1)
                                {
                                    deDbIndex = this.DeDbList.IndexOf(this.CurrentProName);
                                    if (deDbIndex == -1)
                                    {
                                        MessageBox.Show(LanguageKeyCollection.ResourceManager.GetString(LanguageKeyCollection.stringInvalidFjReference));
                                        return;
                                    }
                                }

                                // The number and ApproachField are both compared with the same database
                                // name. The typed text p is used only for items whose property is
                                // null, where it is matched against Unit.
                                SearchProperty(
                                    p,
                                    new string[] 
                                    { 
                                        "NumberText",
                                        "ApproachField"
                                    },
                                    new string[] 
                                    { 
                                        this.DeDbList[deDbIndex],
                                        this.DeDbList[deDbIndex]
                                    });


                            }
                            else
                            {
                                // Screens other than Ma filter by number using the typed text.
                                SearchProperty(
                                    "NumberText",
                                    p);
                            }
                        });
                }
                // Returns whichever command was assigned last.
                return _searchIndexCommand;
            }
            set { _searchIndexCommand = value; }
        }
        /// <summary>
        /// This field backs the same kind of lazily built command as SearchIndexCommand. When run,
        /// its body follows the same steps.
        /// </summary>
        private DelegateCommand<string> _searchTextCommand;
        public DelegateCommand<string> SearchTextCommand
        {
            get
            {
                if (_searchTextCommand == null)
                {
                    _searchTextCommand = new DelegateCommand<string>(
                        (p) =>
                        {
                            // The item list is resolved from the manager, or from the controller
                            // when the manager has none.
                            this.AllDeItems = this.QdDeViewModelDataManager.DeProItemsList != null
                               ? this.QdDeViewModelDataManager.DeProItemsList : FjItemController.GetInstance().GetAllFjProItemData();
                            //如果条件不为空则进行查询
                            if (this.SearchText != "")
                            {
                                // The database list is reloaded, and the view is rebuilt only when
                                // a database name is set. Either way, control goes on to the
                                // ownership check.
                                new Action(() =>
                                {
                                    this.DeDbList = new ObservableCollection<string>(DmAPIService.Instance.Service.GetAllFjCalDb().ConvertAll(calDbData => calDbData.DbName));

                                    if (this.DeDbList == null || this.CurrentDeDbName == null)
                                    {
                                        MessageBox.Show(LanguageKeyCollection.ResourceManager.GetString(LanguageKeyCollection.stringSelectFjDb));
                                        return;
                                    }
                                    this.SelectedDeChapterOwndDeItems = new ListCollectionView(this.AllDeItems.FindAll(m => m.ParentId == "0"));
                                    this.SelectedDeChapterOwndDeItems.SortDescriptions.Add(new SortDescription("OwnerShip", ListSortDirection.Ascending));
                                })();

                            }
                            else
                            {
                                // An empty search restores the screen's category list and active
                                // state, shows every top-level row, and returns before any filter
                                // is applied.
                                new Action(() =>
                                {
                                    this._isActiveDeDb = true;
                                    this._professionList = new ObservableCollection<string> { "设备费", "主材费", "辅材费" };
                                    this.RaisePropertyChanged(() => this.ProfessionList);
                                    //如果是专业界面则变灰
                                    switch (PnlIndexCompleteViewModel.Instance.CurrentSelectedItemName)
                                    {
                                        case OwnerShip.Sys:
                                            this._isActiveDeDb = false;
                                            this.ProfessionList = new ObservableCollection<string>();
                                            break;
                                        case OwnerShip.Glf:
                                            this._isActiveDeDb = false;
                                            this._professionList.Remove("主材费");
                                            this._professionList.Remove("辅材费");
                                            break;
                                    }
                                    this.CurrentDeDbName = FjItemController.GetInstance().GetCurrentFjDbName();
                                    this.RaisePropertyChanged(() => this.IsActiveDeDb);
                                    this.SelectedDeChapterOwndDeItems = new ListCollectionView(this.AllDeItems.FindAll(m => m.ParentId == "0"));
                                    this.SelectedDeChapterOwndDeItems.SortDescriptions.Add(new SortDescription("OwnerShip", ListSortDirection.Ascending));
                                })();

                                return;
                            }

                            // The Ma screen filters by database name through the three-argument
                            // overload. Other screens filter NumberText by the typed text.
                            if (PnlIndexCompleteViewModel.Instance.CurrentSelectedItemName == OwnerShip.Ma)
                            {
                                // Falls back to CurrentProName when the database name is missing
                                // from the list. If that is missing too, a message is shown and no
                                // filter is set.
                                int deDbIndex = this.DeDbList.IndexOf(this.CurrentDeDbName);

                                if (deDbIndex == -1)
                                {
                                    deDbIndex = this.DeDbList.IndexOf(this.CurrentProName);
                                    if (deDbIndex == -1)
                                    {
                                        MessageBox.Show(LanguageKeyCollection.ResourceManager.GetString(LanguageKeyCollection.stringInvalidFjReference));
                                        return;
                                    }
                                }
                                SearchProperty(
                                    p,
                                    new string[] 
                                    { 
                                        "NumberText",
                                        "ApproachField"
                                    },
                                    new string[] 
                                    { 
                                        this.DeDbList[deDbIndex],
                                        this.DeDbList[deDbIndex]
                                    });
                            }
                            else
                            {
                                SearchProperty(
                                    "NumberText",
                                    p);
                            }
                        });


                }
                return _searchTextCommand;
            }
            set { _searchTextCommand = value; }
        }

        /// <summary>
        /// Sets a filter on the current view. A row is shown if any space-separated word of
        /// SearchText occurs in its number, name or unit, ignoring case.
        /// </summary>
        private void SearchCommandExecute()
        {
            // With no view yet, the call does nothing and no filter is applied.
            if(this.SelectedDeChapterOwndDeItems != null)
            {
                this.SelectedDeChapterOwndDeItems.Filter = new System.Predicate<object>(m =>
                {
                    // The words are split again for every row the view tests, so a change to
                    // SearchText takes effect on the next refresh without replacing the filter. An
                    // empty SearchText splits to one empty word, which every row contains, so all
                    // rows show.
                    string[] transcodingText = this.SearchText.ToLower().Split(' ');
                    transcodingText = transcodingText.Count() <= 0 ? new string[] { this.SearchText.ToLower() } : transcodingText;

                    for (int i = 0; i < transcodingText.Length; i++)
                    {
                        // One word found in any of the three fields is enough to show the row. For
                        // example, "pipe 25" shows a row named "Steel Pipe" because "pipe"
                        // matches. NumberText, Name and Unit must not be null.
                        if (((DeItemViewModel)m).NumberText.ToLowerInvariant().Contains(transcodingText[i]) == true ||
                        ((DeItemViewModel)m).Name.ToLowerInvariant().Contains(transcodingText[i]) == true ||
                        ((DeItemViewModel)m).Unit.ToLowerInvariant().Contains(transcodingText[i]) == true)
                        {
                            return true;
                        }
                    }

                    return false;
                });
            }
        }

        /// <summary>
        /// Shows a row if any space-separated word of searchCondition occurs in the named property,
        /// ignoring case. For a row whose property is null, Unit is checked instead.
        /// </summary>
        private void SearchProperty(string property, string searchCondition)
        {
            if (this.SelectedDeChapterOwndDeItems != null)
            {
                this.SelectedDeChapterOwndDeItems.Filter = new System.Predicate<object>(m =>
                {
                    // The runtime type's full name is compared exactly with a single fixed type
                    // name. Only that type skips reflection.
                    string[] dicType = new string[] { m.GetType().ToString() };
                    // For example, "ab 12" gives the words ["ab","12"], and the row shows if its
                    // value contains either one. Two spaces in a row give an empty word, which
                    // matches every row.
                    string[] searchConditionList = searchCondition.ToLower().Split(' ');
                    //判断数组是否存在，如果不存在给其赋值
                    if (searchConditionList.Count() <= 0)
                        searchConditionList = new string[] { searchCondition.ToLower() };
                    //通过数组获取属性数量，一次比较属性
                    for (int i = 0; i < searchConditionList.Length; i++)
                    {
                        // Rows of the sort-grid view type are always matched on their number, whatever
                        // property was asked for. Other types are read by reflection, so an
                        // unknown property name throws.
                        object propertyValue = dicType.Contains("BriraLin.RAC.Core.DB.Component.Views.ViewVirtualChapterComponentSortGridUI") == false
                            ? m.GetType().GetProperty(property).GetValue(m, null)
                            : ((DeItemViewModel)m).NumberText;
                        //如果属性的值不为null，使用属性的值进行比较;如果属性的值为null就使用Unit的值进行比较
                        //如果匹配成功则返回true显示行
                        if (propertyValue != null)
                        {
                            // The property value is lowered with ToString().ToLower() before the
                            // test, and the words are already lower case.
                            if (propertyValue.ToString().ToLower().Contains(searchConditionList[i]) == true)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // A null property falls back to Unit. This cast, like the one for
                            // NumberText above, needs the row to be a DeItemViewModel.
                            if (((DeItemViewModel)m).Unit.ToLower().Contains(searchConditionList[i]) == true)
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
            // Without a view there is nothing to filter, and the call returns without changes.
            if (this.SelectedDeChapterOwndDeItems != null)
            {
                this.SelectedDeChapterOwndDeItems.Filter = new System.Predicate<object>( m =>
                {
                    // Property i is compared with searchConditionList[i], so that array must be at
                    // least as long as propertyList. A row shows on the first property that
                    // matches.
                    for(int i = 0;i < propertyList.Length;i++)
                    {
                        // GetProperty returns null for a name the row type does not have, and
                        // calling GetValue on that throws.
                        object propertyValue = m.GetType().GetProperty(propertyList[i]).GetValue(m, null);

                        if (propertyValue != null)
                        {
                            if(propertyValue.ToString().ToLower().Contains(searchConditionList[i]) == true)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            // When the property is null, the whole searchCondition, not split and
                            // not lowered, is matched against Unit.
                            if(((DeItemViewModel)m).Unit.ToLower().Contains(searchCondition) == true)
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                });
            }
        }

        public event Action<ChapterItemType, string> DeDbChangedEvent;

        private ChapterItemType GetItemType()
        {
            return ChapterItemType.Cl;
        }

        /// <summary>
        /// Assigning both commands through the setters takes the place of the lazy getters.
        /// SearchIndexCommand passes its parameter on as the screen filter. SearchTextCommand
        /// ignores its parameter and filters by SearchText.
        /// </summary>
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
            
            // The item list is loaded into the data manager as the object is built, so
            // UpdateDeTreeViewData normally finds it already there.
            this.InitBaseData();
        }
    }
}
