/*
 * Lets the user edit the group numbers stored in the current Revit model's repository, acting as
 * the view model of a dialog. On construction it loads every GroupNumber from the repository and
 * wraps each in a GroupNumberItemViewModel, and the commands then work on that in-memory list.
 * Confirm writes new and modified items back inside a transaction group and sets DialogResult to
 * true, and cancel sets it to false. Delete and the default-value command act on the repository at
 * once rather than waiting for confirm.
 */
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
using BriraLin.RAC.UserInterfaces.UI.SelectComponentsPane;


namespace BriraLin.RAC.UserInterfaces.UI.GroupNumber.ViewModels
{
    using GroupNumber = BriraLin.RAC.Core.DB.Component.GroupNumber;

    /// <summary>
    /// NonShared creation makes MEF build a new instance for each import, so each dialog starts
    /// from a fresh load of the repository.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public class GroupNumberViewModel : NotificationObject
    {
        private IRevitModelManager _revitModelManager;
        private ObservableCollection<GroupNumberItemViewModel> _groupNumberItems;
        private GroupNumberItemViewModel _selectedGroupNumberItem;

        /// <summary>
        /// CurrentModel must be available when MEF calls this, because the item list is loaded here
        /// before any binding reads it.
        /// </summary>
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

        /// <summary>
        /// Deletion needs a selected item whose model is not the default; the test is against true,
        /// so any IsDefault value other than true allows it.
        /// </summary>
        public bool CanDelete
        {
            get { return _selectedGroupNumberItem != null && (_selectedGroupNumberItem.GroupNumberItem.IsDefault != true); }
        }

        public ICommand DefaultValueCommand { get; private set; }

        public ICommand AddCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }
        public ICommand ConfirmCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// Runs at construction and again after each delete, rebuilding the list from
        /// GetAllObjects.
        /// </summary>
        private void InitializeGroupNumberItems()
        {
            var curModel = _revitModelManager.CurrentModel;
            var groupNumberRepository = curModel.RepostitoryFactory.GetObjectRepository<GroupNumber>();
            var data = groupNumberRepository.GetAllObjects();

            SetupGroupNumberItems(data);
        }

        private void SetupGroupNumberItems(IList<GroupNumber> groupNumbers)
        {
            // A new collection is created on every call, and a null result from the repository
            // gives an empty list.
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

        private void OnAddCommand()
        {
            // The new GroupNumber is only added to the list; on confirm it is still transient, so
            // it takes the Add branch.
            _groupNumberItems.Add(new GroupNumberItemViewModel(new GroupNumber()));
        }

        /// <summary>
        /// Sets the delete mark and deletes the item from the repository before removing it from the
        /// list, then reloads all items from the repository, which discards other unsaved edits in the
        /// dialog.
        /// </summary>
        private void OnDeleteCommand()
        {
            if (_selectedGroupNumberItem != null)
            {
                _selectedGroupNumberItem.IsDelete = true;
                _revitModelManager.CurrentModel.RepostitoryFactory.GetObjectRepository<GroupNumber>().Delete(_selectedGroupNumberItem.GroupNumberItem);
                _groupNumberItems.Remove(_selectedGroupNumberItem);

                //本地数据提交
                InitializeGroupNumberItems();
            }
        }

        private void OnConfirmCommand()
        {
            //保存相关
            var curModel = _revitModelManager.CurrentModel;
            var groupNumberRepository = curModel.RepostitoryFactory.GetObjectRepository<GroupNumber>();
            // All repository writes in the loop run between StartTransactionGroup and Assimilate,
            // so they are grouped together.
            var transaction = curModel.StartTransactionGroup("编组号设置");

            foreach (GroupNumberItemViewModel vm in _groupNumberItems)
            {
                // Stored items with no modification are skipped, while transient items are always
                // written.
                if ((!vm.GroupNumberItem.IsTransient) && vm.IsModified == false)
                    continue;

                // Transient is tested first, so a new item is added even if it is also marked
                // modified or deleted.
                if (vm.GroupNumberItem.IsTransient)      //新增
                {
                    groupNumberRepository.Add(vm.GroupNumberItem);
                }
                else if (vm.IsDelete)       //删除
                {
                    groupNumberRepository.Delete(vm.GroupNumberItem);
                }
                else
                {
                    groupNumberRepository.Update(vm.GroupNumberItem);
                }

            }

            transaction.Assimilate();
            DialogResult = true;
            return;
        }

        private void OnCancelCommand()
        {
            // The repository is left as it is, apart from deletes that OnDeleteCommand has already
            // written.
            DialogResult = false;
        }

        /// <summary>
        /// Adds a new default group named from the current year plus a fixed suffix, puts it first
        /// in the list inside a Revit transaction on the active document, then saves through
        /// OnConfirmCommand.
        /// </summary>
        private void OnDefaultValueCommand(DependencyObject window)
        {
            DialogResult = null;

            using (var transaction = new Autodesk.Revit.DB.Transaction(_revitModelManager.GetActiveRevitModelDocument(), "设置默认编组号"))
            {
                transaction.Start();

                var newGroup = new GroupNumber { Name = DateTime.Now.Year + "年预算-示例单位", IsDefault = true };
                _groupNumberItems.Add(new GroupNumberItemViewModel(newGroup));

                // Suppose the list is [A, B, N] after the add and B is the first match: B's model
                // flag is cleared and B moves to index 0, giving [B, A, N]; the next step moves N
                // in front, giving [N, B, A].
                var defaultGroupNumber = _groupNumberItems.FirstOrDefault(c => c.IsDefault);
                if (defaultGroupNumber != null)
                {
                    defaultGroupNumber.GroupNumberItem.IsDefault = false;
                    _groupNumberItems.Move(_groupNumberItems.IndexOf(defaultGroupNumber), 0);
                }

                // The flag is set again because the step above clears it if the first match was
                // the new group itself.
                newGroup.IsDefault = true;
                // Single finds the view model wrapping newGroup by reference; exactly one exists,
                // since it was just added.
                _groupNumberItems.Move(_groupNumberItems.IndexOf(_groupNumberItems.Single(c => c.GroupNumberItem == newGroup)), 0);
                
                transaction.Commit();
            }

            // DialogResult is cleared first; once the Revit transaction has committed the list with
            // the new default is kept (which sets it to true).
            OnConfirmCommand();
        }
    }
}
