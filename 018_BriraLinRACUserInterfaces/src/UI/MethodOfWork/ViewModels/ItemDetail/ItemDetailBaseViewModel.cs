/*
 * Base view model for an item detail list: it keeps the full list in AllItems and the list shown
 * to the view in Items. It turns the search commands into changes of Items and the double-click
 * command into a notification. The constructor wires the three commands to the public Execute
 * methods. The number search and the name search each rebuild Items from AllItems on their own, so
 * a second search replaces the first rather than narrowing it. Double-clicks go to whoever
 * subscribed to ItemDoubleClicked, and derived classes must assign AllItems before a non-empty
 * search runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail
{
    public abstract class ItemDetailBaseViewModel : NotificationObject
    {
        private Visibility _searchVisibility;
        private string _searchName;
        private string _searchNumber;
        private IList<ItemBase> _items;
        private IList<ItemBase> _allItems;

        private DelegateCommand<string> _searchNameCommand;
        private DelegateCommand<string> _searchNumberCommand;
        private DelegateCommand<object> _itemDoubleClickCommand;

        private Action<ItemBase> _onItemDoubleClick;

        #region Properties
        public Visibility SearchVisibility
        {
            get { return _searchVisibility; }
            set
            {
                _searchVisibility = value;
                RaisePropertyChanged("SearchVisibility");
            }
        }

        public string SearchNumber
        {
            get { return _searchNumber; }
            set
            {
                _searchNumber = value;
                RaisePropertyChanged("SearchNumber");
            }
        }

        public string SearchName
        {
            get { return _searchName; }
            set
            {
                _searchName = value;
                RaisePropertyChanged("SearchName");
            }
        }

        public IList<ItemBase> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged("Items");
            }
        }

        /// <summary>
        /// Setting AllItems leaves Items as it was; the view shows new data only after a search
        /// command refills Items.
        /// </summary>
        public IList<ItemBase> AllItems
        {
            get { return _allItems; }
            set
            {
                _allItems = value;
                RaisePropertyChanged("ItemSummary");
            }
        }

        public DelegateCommand<string> SearchNameCommand
        {
            get { return _searchNameCommand; }
            set { _searchNameCommand = value; }
        }

        public DelegateCommand<string> SearchNumberCommand
        {
            get { return _searchNumberCommand; }
            set { _searchNumberCommand = value; }
        }

        public DelegateCommand<object> ItemDoubleClickCommand
        {
            get { return _itemDoubleClickCommand; }
            set { _itemDoubleClickCommand = value; }
        }

        /// <summary>
        /// The event keeps its handlers in the private _onItemDoubleClick delegate, which
        /// ItemDoubleClickCommandExecute invokes.
        /// </summary>
        public event Action<ItemBase> ItemDoubleClicked
        {
            add { _onItemDoubleClick += value; }
            remove { _onItemDoubleClick -= value; }
        }
        #endregion

        #region Construction
        /// <summary>
        /// The commands are created with no can-execute check, so Prism reports them as always
        /// executable.
        /// </summary>
        public ItemDetailBaseViewModel()
        {
            SearchNameCommand = new DelegateCommand<string>(
                SearchNameCommandExecute);
            SearchNumberCommand = new DelegateCommand<string>(
                SearchNumberCommandExecute);
            ItemDoubleClickCommand = new DelegateCommand<object>(
                ItemDoubleClickCommandExecute);
        }
        #endregion

        #region Methods

        private void InitializeSearchCriteria()
        {
            SearchNumber = SearchName = "";
        }

        /// <summary>
        /// An empty, null or whitespace-only number resets Items to the AllItems list itself, not a
        /// copy. Otherwise the match is a case-sensitive substring test on NumberText, and the
        /// input is not trimmed. So "12" keeps an item numbered "0120", but " 12" does not.
        /// </summary>
        public void SearchNumberCommandExecute(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                Items = AllItems;
            else
                Items = AllItems.Where(item => item.NumberText.Contains(number)).ToList();
        }

        public void SearchNameCommandExecute(string name)
        {
            // Trimming first means " wall " searches for "wall"; the null check keeps Trim from
            // being called on a null argument.
            if (name != null)
                name = name.Trim();

            if (string.IsNullOrWhiteSpace(name))
                Items = AllItems;
            else
                Items = AllItems.Where(item => item.Name.Contains(name)).ToList();
        }

        private void SearchAll()
        {
            var searchNumber = SearchNumber;
            var searchName = SearchName;

            var items = AllItems;
            items =
                items.Where(
                    item =>
                        (item.NumberText.ToUpper().Contains(searchNumber)) && item.Name.ToUpper().Contains(searchName))
                    .ToList();

            Items = items;
        }

        /// <summary>
        /// A parameter that is not an ItemBase reaches the handlers as null through the as cast.
        /// With no subscriber, the call does nothing.
        /// </summary>
        public void ItemDoubleClickCommandExecute(object parameter)
        {
            if (_onItemDoubleClick != null)
                _onItemDoubleClick(parameter as ItemBase);
            return;
        }

        private bool Search(ItemBase item)
        {
            if (string.IsNullOrWhiteSpace(SearchName) && string.IsNullOrWhiteSpace(SearchNumber))
                return true;

            if ((string.IsNullOrWhiteSpace(SearchName) == false) && (item.Name == null || item.Name.Contains(SearchName) == false))
                return false;
            if ((string.IsNullOrWhiteSpace(SearchNumber) == false) && (item.NumberText == null || item.NumberText.Contains(SearchNumber) == false))
                return false;

            return true;
        }
        #endregion
    }
}
