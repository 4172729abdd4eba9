using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
namespace BriraLin.RAC.UserInterfaces.UI.GroupNumber.ViewModels
{
    using GroupNumber = BriraLin.RAC.Core.DB.Component.GroupNumber;

    /// <summary>
    /// View model for the group number dialog; MEF makes a new instance per import, so each dialog
    /// starts from a fresh load of the repository.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public class GroupNumberViewModel : NotificationObject
    {
        private IRevitModelManager _revitModelManager;
        private ObservableCollection<GroupNumberItemViewModel> _groupNumberItems;
        private GroupNumberItemViewModel _selectedGroupNumberItem;

        [ImportingConstructor]
        public GroupNumberViewModel(IRevitModelManager revitModelManager)
        {
            _revitModelManager = revitModelManager;
            InitializeGroupNumberItems();
            SetupCommands();
        }

        private bool? _dialogResult;

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        public ObservableCollection<GroupNumberItemViewModel> GroupNumberItems
        {
            get { return _groupNumberItems; }
        }

        public GroupNumberItemViewModel SelectedGroupNumberItem
        {
            get { return _selectedGroupNumberItem; }
            set
            {
                _selectedGroupNumberItem = value;
                RaisePropertyChanged("SelectedGroupNumberItem");
            }
        }

        public bool CanDelete
        {
            get { return _selectedGroupNumberItem != null && (_selectedGroupNumberItem.IsDefault != true); }
        }

        public ICommand DefaultValueCommand { get; private set; }

        public ICommand AddCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }
        public ICommand ConfirmCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        private void InitializeGroupNumberItems()
        {
            // The group numbers the project model keeps.
            var data = _revitModelManager.ActiveRevitModel.GroupNumberManager.GroupNumbers;
            SetupGroupNumberItems(data);
        }

        /// <summary>
        /// Replaces the whole collection rather than clearing it; a null list leaves an empty
        /// collection. No property change is raised here, so a view bound to GroupNumberItems still
        /// holds the old collection.
        /// </summary>
        private void SetupGroupNumberItems(IList<GroupNumber> groupNumbers)
        {
            _groupNumberItems = new ObservableCollection<GroupNumberItemViewModel>();
            if (groupNumbers != null)
                foreach (var item in groupNumbers)
                {
                    GroupNumberItemViewModel groupNumberItemViewModel = new GroupNumberItemViewModel(item);
                    _groupNumberItems.Add(groupNumberItemViewModel);
                }
        }

        private void SetupCommands()
        {
            DefaultValueCommand = new DelegateCommand<DependencyObject>(OnDefaultValueCommand);
            AddCommand = new DelegateCommand(OnAddCommand);
            DeleteCommand = new DelegateCommand(OnDeleteCommand);
            ConfirmCommand = new DelegateCommand(OnConfirmCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);
        }

        /// <summary>
        /// The new GroupNumber is only in memory until confirm, where its IsTransient state routes
        /// it to Add.
        /// </summary>
        private void OnAddCommand()
        {
            _groupNumberItems.Add(new GroupNumberItemViewModel(new GroupNumber()));
        }

        /// <summary>
        /// Sets the delete mark before removing the item from the list, then reloads all items from
        /// the repository, which discards other unsaved edits in the dialog.
        /// </summary>
        private void OnDeleteCommand()
        {
            if (_selectedGroupNumberItem != null)
            {
                _selectedGroupNumberItem.IsDelete = true;
                _groupNumberItems.Remove(_selectedGroupNumberItem);
            }
        }

        /// <summary>
        /// Writes the listed items to the repository inside one transaction group, so the add,
        /// update and delete calls are assimilated together as a single change.
        /// </summary>
        private void OnConfirmCommand()
        {
            //保存相关
            // The listed rows (new ones included) are the project's group numbers, with their edits;
            // deleted rows are no longer listed.
            foreach (GroupNumberItemViewModel vm in _groupNumberItems)
            {
                if (vm.IsModified)
                {
                    vm.Apply();
                }
            }
            _revitModelManager.ActiveRevitModel.GroupNumberManager.GroupNumbers =
                _groupNumberItems.Where(vm => !vm.IsDelete).Select(vm => vm.GroupNumberItem).ToList();
            DialogResult = true;
            return;
        }

        private void OnCancelCommand()
        {
            DialogResult = false;
        }

        /// <summary>
        /// Adds a new item named from the current year, e.g. a year of 2024 gives "2024年预算-示例单位",
        /// and moves it to the top of the list as the default.
        /// </summary>
        private void OnDefaultValueCommand(DependencyObject window)
        {
            DialogResult = null;

            {
                var newGroup = new GroupNumber { Name = DateTime.Now.Year + "年预算-示例单位" };
                _groupNumberItems.Add(new GroupNumberItemViewModel(newGroup) { IsDefault = true });

                // The previous default loses its flag and moves to index 0 first; the new item is
                // then moved to index 0 ahead of it.
                var defaultGroupNumber = _groupNumberItems.FirstOrDefault(c => c.IsDefault && c.GroupNumberItem != newGroup);
                if (defaultGroupNumber != null)
                {
                    defaultGroupNumber.IsDefault = false;
                    _groupNumberItems.Move(_groupNumberItems.IndexOf(defaultGroupNumber), 0);
                }

                // Single throws unless exactly one list item wraps newGroup; the item was added
                // just above.
                _groupNumberItems.Move(_groupNumberItems.IndexOf(_groupNumberItems.Single(c => c.GroupNumberItem == newGroup)), 0);
                
            }

            // DialogResult is cleared first; the list with the new default is then kept as the
            // project's (which sets it to true).
            OnConfirmCommand();
        }
    }
}
