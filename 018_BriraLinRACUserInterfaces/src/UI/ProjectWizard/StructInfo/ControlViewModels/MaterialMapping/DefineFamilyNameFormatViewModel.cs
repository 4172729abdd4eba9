/*
 * Drives a dialog for building a family-name format: an ordered grid of format rows (Items) picked
 * from a list of keys and split characters (ListBoxItems). InitializeData must run first, because
 * parsing, row creation and the list box all read DefaultSplitChartList and
 * NameFormatComponentSelectViewModel. Add, Delete, Move Up and Move Down change Items and re-raise
 * CanExecuteChanged for the index-dependent commands. They then rebuild SelectedNameKeys and
 * recompute ExampleName. ListBoxSelectedItem and FlexGridSelectedIndex decide which commands are
 * enabled, while Confirm and Cancel only set DialogResult for the view to read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.Framework;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping
{
    /// <summary>
    /// NonShared means each MEF import or GetExportedValue call creates a fresh instance, so every
    /// dialog starts with its own empty Items.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class DefineFamilyNameFormatViewModel : NotificationObject
    {
        private NameFormatComponentSelectViewModel _nameFormatComponentSelectViewModel;

        /// <summary>
        /// Created here rather than in InitializeData, so Items is never null and CanMoveDown can
        /// read Items.Count before any data is loaded.
        /// </summary>
        private ObservableCollection<SetFormatItemViewModel> _items = new ObservableCollection<SetFormatItemViewModel>();

        private ObservableCollection<FamilyNameClass> _listBoxItems;

        private IList<FamilyNameClass> _defaultSplitChartList;

        private IList<FamilyNameClass> _selectedNameKeys ;

        private string _exampleName;

        private bool? _dialogResult;

        private FamilyNameClass _listBoxSelectedItem;

        /// <summary>
        /// Holds the selected grid row, with -1 meaning no row. The field starts at 0, not -1, so
        /// Delete counts as enabled before anything is selected.
        /// </summary>
        private int _flexGridSelectedIndex;

        private FamilyNameClass _defaultSplitComboboxSelectedItem;

        private ICommand _addCommand;

        private ICommand _deleteCommand;

        private ICommand _confirmCommand;

        private ICommand _cancelCommand;

        private ICommand _listBoxDoubleClickCommand;

        private ICommand _flexGridDoubleClickCommand;

        private ICommand _moveUpCommand;

        private ICommand _moveDownCommand;

        public DefineFamilyNameFormatViewModel()
        {
            InitialzeCommand();
        }

        /// <summary>
        /// 初始化命令
        /// </summary>
        private void InitialzeCommand()
        {
            AddCommand = new DelegateCommand(AddCommandExecuted, () => CanAddCommand);
            DeleteCommand = new DelegateCommand(DeleteCommandExecuted, () => CanDeleteCommand);
            // Confirm uses the same condition as Add, so it is enabled only while a list box item
            // is selected. CanExecuteChanged is raised for Add and Confirm whenever the list box
            // selection changes.
            ConfirmCommand = new DelegateCommand(ConfirmCommandExecuted, () => CanAddCommand);
            CancelCommand = new DelegateCommand(CancelCommandExecuted);
            // Neither double-click command has a CanExecute predicate, so each handler checks the
            // matching Can property itself before acting.
            ListBoxDoubleClickCommand = new DelegateCommand(ListBoxMouseButtonEventArgsExecuted);
            FlexGridDoubleClickCommand = new DelegateCommand(FlexGridMouseButtonEventArgsExecuted);
            MoveUpCommand = new DelegateCommand(MoveUpCommandExecuted, () => CanMoveUp);
            MoveDownCommand = new DelegateCommand(MoveDownCommandExecuted, () => CanMoveDown);
        }

        #region Properties

        public NameFormatComponentSelectViewModel NameFormatComponentSelectViewModel
        {
            get { return _nameFormatComponentSelectViewModel; }
            set
            {
                _nameFormatComponentSelectViewModel = value;
                RaisePropertyChanged(() => NameFormatComponentSelectViewModel);
            }
        }

        public ObservableCollection<SetFormatItemViewModel> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                RaisePropertyChanged(() => Items);
            }
        } 

        public ObservableCollection<FamilyNameClass> ListBoxItems
        {
            get { return _listBoxItems; }
            private set
            {
                _listBoxItems = value;
                RaisePropertyChanged(() => ListBoxItems);
            }
        }

        public IList<FamilyNameClass> DefaultSplitChartList
        {
            get { return _defaultSplitChartList; }
            private set
            {
                _defaultSplitChartList = value;
                RaisePropertyChanged(() => DefaultSplitChartList);
            }
        }

        public IList<FamilyNameClass> SelectedNameKeys
        {
            get { return _selectedNameKeys; }
            private set
            {
                _selectedNameKeys = value;
                RaisePropertyChanged(() => SelectedNameKeys);
            }
        }

        public string ExampleName
        {
            get { return _exampleName; }
            private set
            {
                _exampleName = value;
                RaisePropertyChanged(() => ExampleName);
            }
        }

        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => DialogResult);
            }
        }

        public FamilyNameClass ListBoxSelectedItem
        {
            get { return _listBoxSelectedItem; }
            set
            {
                _listBoxSelectedItem = value;
                RaisePropertyChanged(() => ListBoxSelectedItem);
                ((DelegateCommand)AddCommand).RaiseCanExecuteChanged();
                ((DelegateCommand)ConfirmCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Every index change re-evaluates Delete, Move Up and Move Down, because all three
        /// predicates depend only on this value and Items.Count.
        /// </summary>
        public int FlexGridSelectedIndex
        {
            get { return _flexGridSelectedIndex; }
            set
            {
                _flexGridSelectedIndex = value;
                RaisePropertyChanged(()=>FlexGridSelectedIndex);
                OnDeleteCommandButtonStatusChanged();
                OnMoveUpCommandButtonStatusChanged();
                OnMoveDownCommandButtonStatusChanged();
            }
        }

        public FamilyNameClass DefaultSplitComboboxSelectedItem
        {
            get { return _defaultSplitComboboxSelectedItem; }
            set
            {
                _defaultSplitComboboxSelectedItem = value;
                RaisePropertyChanged(()=>DefaultSplitComboboxSelectedItem);
            }
        }

        #endregion

        #region Commands

        public bool CanAddCommand
        {
            get { return ListBoxSelectedItem != null; }
        }

        public bool CanDeleteCommand
        {
            get { return FlexGridSelectedIndex != -1; }
        }

        public bool CanMoveUp
        {
            get { return FlexGridSelectedIndex>0; }
        }

        public bool CanMoveDown
        {
            // For three rows, index 1 allows moving down and index 2 does not. The -1 check stops
            // "no selection" from passing the upper bound test.
            get { return FlexGridSelectedIndex!=-1&&FlexGridSelectedIndex< Items.Count-1; }
        }

        public ICommand AddCommand
        {
            get { return _addCommand; }
            private set
            {
                _addCommand = value;
            }
        }

        public ICommand DeleteCommand
        {
            get { return _deleteCommand; }
            private set
            {
                _deleteCommand = value;
            }
        }

        public ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            private set
            {
                _confirmCommand = value;
            }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            private set
            {
                _cancelCommand = value;
            }
        }

        public ICommand ListBoxDoubleClickCommand
        {
            get { return _listBoxDoubleClickCommand; }
            private set
            {
                _listBoxDoubleClickCommand = value;
                
            }
        }

        public ICommand FlexGridDoubleClickCommand
        {
            get { return _flexGridDoubleClickCommand; }
            private set
            {
                _flexGridDoubleClickCommand = value;
            }
        }

        public ICommand MoveUpCommand
        {
            get { return _moveUpCommand; }
            private set
            {
                _moveUpCommand = value;
            }
        }

        public ICommand MoveDownCommand
        {
            get { return _moveDownCommand; }
            private set
            {
                _moveDownCommand = value;
            }
        }

        #endregion

        #region Implementations

        private void AddCommandExecuted()
        {
            // Only entries of type Other are checked for duplicates; any other entry can be added
            // any number of times.
            if (ListBoxSelectedItem.FamilyNameType == FamilyNameType.Other)
            {
                // A duplicate is an existing row whose Format equals the selected entry's
                // ExampleName. When one is found, a message box is shown and nothing is added.
                var foundSetFormatItemViewModels =
                    Items.Where(i => i.Format == ListBoxSelectedItem.ExampleName).ToList();
                if (foundSetFormatItemViewModels.Any())
                {
                    var result = System.Windows.MessageBox.Show(@"不能添加相同的关键字", "操作失败",
                                       MessageBoxButton.OK, MessageBoxImage.Question);
                    return;
                }
            }
            // Each new row gets NameFormatComponentSelectViewModel.DefaultSymbol, which is why
            // that view model must already be set by InitializeData.
            var setFormatItemViewModel = new SetFormatItemViewModel(
                ListBoxSelectedItem, NameFormatComponentSelectViewModel.DefaultSymbol);
            Items.Add(setFormatItemViewModel);
            ///新加的项成为选择项
            FlexGridSelectedIndex = Items.IndexOf(setFormatItemViewModel);
            // The new selection index can also change whether Move Down applies, since Items.Count
            // has just grown.
            OnDeleteCommandButtonStatusChanged();
            OnMoveUpCommandButtonStatusChanged();
            OnMoveDownCommandButtonStatusChanged();
            RefreshSelectedNameKeys();
            // After an add, the example is built by the custom variant. Every row whose Format
            // equals the added entry's ExampleName is shown as DefaultCustomSymbol, not only the
            // new row.
            RefreshExampleNameByCustom(ListBoxSelectedItem.ExampleName);
        }

        private void DeleteCommandExecuted()
        {
            // The user is asked for confirmation before anything is removed; any answer other than
            // OK leaves the grid unchanged.
            var result = System.Windows.MessageBox.Show("确定要删除所选内容吗？", "删除",
                                   MessageBoxButton.OKCancel, MessageBoxImage.Question);
            if (result != MessageBoxResult.OK) return;
            // This guard is needed because CanDeleteCommand allows index 0 even when the grid is
            // empty.
            if (Items.Count < 1 || FlexGridSelectedIndex < 0) return;
            // Only Items is changed here; FlexGridSelectedIndex is not reassigned in this method,
            // so the Can predicates are re-raised with whatever index the grid reports next.
            Items.RemoveAt(FlexGridSelectedIndex);
            OnDeleteCommandButtonStatusChanged();
            OnMoveUpCommandButtonStatusChanged();
            OnMoveDownCommandButtonStatusChanged();
            RefreshSelectedNameKeys();
            RefreshExampleName();
        }

        private void ConfirmCommandExecuted()
        {
            DialogResult = true;
        }

        private void CancelCommandExecuted()
        {
            DialogResult = false;
        }
        private void ListBoxMouseButtonEventArgsExecuted()
        {
            // Add dereferences ListBoxSelectedItem without a null check, so a double-click with
            // nothing selected must stop here.
            if (!CanAddCommand) return;
            AddCommandExecuted();
        }

 

        private void FlexGridMouseButtonEventArgsExecuted()
        {
            if (!CanDeleteCommand) return;
            // A double-click on a row goes through the same confirmation dialog as the Delete
            // button.
            DeleteCommandExecuted();
        }

        private void MoveUpCommandExecuted()
        {
            // Move Up is only enabled when the index is above 0, so newIndex is never negative.
            // For index 2, the row is removed and reinserted at 1, and the selection follows it.
            var index = FlexGridSelectedIndex;
            var newIndex = index - 1;
            var movedItem = Items[index];
            Items.RemoveAt(index);
            Items.Insert(newIndex, movedItem);
            FlexGridSelectedIndex = newIndex;
            OnDeleteCommandButtonStatusChanged();
            OnMoveUpCommandButtonStatusChanged();
            OnMoveDownCommandButtonStatusChanged();
            RefreshSelectedNameKeys();
            RefreshExampleName();
        }

        private void MoveDownCommandExecuted()
        {
            // Move Down is only enabled when index is at most Count-2. After RemoveAt, Insert at
            // index+1 is therefore at most the new Count, which keeps it in range.
            var index = FlexGridSelectedIndex;
            var newIndex = index + 1;
            var movedItem = Items[index];
            Items.RemoveAt(index);
            Items.Insert(newIndex, movedItem);
            FlexGridSelectedIndex = newIndex;
            OnDeleteCommandButtonStatusChanged();
            OnMoveUpCommandButtonStatusChanged();
            OnMoveDownCommandButtonStatusChanged();
            RefreshSelectedNameKeys();
            RefreshExampleName();
        }


        #region DelegateCommandState

        private void OnDeleteCommandButtonStatusChanged()
        {
            ((DelegateCommand)DeleteCommand).RaiseCanExecuteChanged();
        }

        private void OnMoveUpCommandButtonStatusChanged()
        {
            ((DelegateCommand)MoveUpCommand).RaiseCanExecuteChanged();
        }

        private void OnMoveDownCommandButtonStatusChanged()
        {
            ((DelegateCommand)MoveDownCommand).RaiseCanExecuteChanged();
        }
        #endregion


        /// <summary>
        /// The example name is the grid rows' Format values joined in grid order with no separator.
        /// Rows "A", "-", "B" give "A-B", and an empty grid gives an empty string.
        /// </summary>
        /// <summary>
        /// The rule as text: the keys' names in grid order. Setting it reads the keys anew from the
        /// text (known key names, any other character a split character).
        /// </summary>
        public string RuleText
        {
            // The getter joins each row's FamilyNameClass.Name, not its Format. So it gives the
            // rule's keys, which can differ from ExampleName.
            get { return string.Concat(Items.Select(i => i.FamilyNameClass.Name)); }
            set
            {
                // Setting this before InitializeData fails on the reparse, because
                // InitializeFlexGrid reads DefaultSplitChartList and
                // NameFormatComponentSelectViewModel.DefaultSymbol. Old rows are cleared first so
                // the text replaces the rule rather than appending to it.
                Items.Clear();
                InitializeFlexGrid(value ?? string.Empty);
                RefreshSelectedNameKeys();
                RefreshExampleName();
                RaisePropertyChanged(() => RuleText);
            }
        }

        public void RefreshExampleName()
        {
            // Move, Delete and RuleText all use this plain join, so any DefaultCustomSymbol
            // substitution made by an earlier add is lost after those edits.
            string name = "";
            foreach (var item in Items)
            {
                name += item.Format;
            }
            ExampleName = name;
        }

        /// <summary>
        /// Rows whose Format exactly matches customSymbol are replaced. If DefaultCustomSymbol were
        /// "*", rows "A", "-", "X" with customSymbol "X" would give "A-*".
        /// </summary>
        public void RefreshExampleNameByCustom(string customSymbol)
        {
            string name = "";
            foreach (var item in Items)
            {
                if (item.Format == customSymbol)
                {
                    name += NameFormatComponentSelectViewModel.DefaultCustomSymbol;
                }
                else
                {
                    name += item.Format;
                }
            }
            ExampleName = name;
        }

        private void RefreshSelectedNameKeys()
        {
            // The list is rebuilt as a new list rather than edited in place, so bindings see a new
            // SelectedNameKeys reference after each change. InitializeData does not call this, so
            // the property stays null until the first edit or RuleText assignment.
            SelectedNameKeys = Items.Select(i => i.FamilyNameClass).ToList();
        }

        public void InitializeData(IList<FamilyNameClass> defaultSplitSelectedChartList
, string nameKeys)
        {
            // The split list must be stored first, because both InitializeFlexGrid and
            // RefreshListBoxItems read it.
            DefaultSplitChartList = defaultSplitSelectedChartList;
            // Resolved from the container before the grid is filled, because every row is built
            // with its DefaultSymbol.
            NameFormatComponentSelectViewModel = MefContainer.Container.GetExportedValue<NameFormatComponentSelectViewModel>();
            InitializeFlexGrid(nameKeys);
            RefreshListBoxItems();
            RefreshExampleName();
            // Defaults the combo box to the first split entry, or to null if the list is empty.
            DefaultSplitComboboxSelectedItem = DefaultSplitChartList.FirstOrDefault();
        }

        /// <summary>
        /// 解析关键字并添加到FlexGrid控件中
        /// </summary>
        /// <param name="keys">要解析的关键字（含分隔符）</param>
        private void InitializeFlexGrid(string keys)
        {
            // The extension turns the key string into FamilyNameClass entries using the given
            // split list. Each entry becomes one row, keeping the order that parsing returns. Rows
            // are appended, so callers clear Items first when they replace the rule.
            var items = keys.ToFamilyNameClassesFromSplitKeys(DefaultSplitChartList);
            foreach (var item in items)
            {
                var setFormatItemViewModel = new SetFormatItemViewModel(item, NameFormatComponentSelectViewModel.DefaultSymbol);
                Items.Add(setFormatItemViewModel);
            }
        }

        private void RefreshListBoxItems()
        {
            // Only entries with a non-blank name are offered in the list.
            ListBoxItems = new ObservableCollection<FamilyNameClass>(DefaultSplitChartList.Where(i => !string.IsNullOrWhiteSpace(i.Name)));
            
            // An extra Other-type entry is appended whose ExampleName is the current date as an
            // eight-digit yyyyMMdd string. Being Other, it is rejected by AddCommandExecuted once
            // a row already has that Format.
            ListBoxItems.Add(new FamilyNameClass { FamilyNameType = FamilyNameType.Other, Name = "时间", ExampleName = DateTime.Now.ToString("yyyyMMdd") });
        }

        #endregion


    }
}
