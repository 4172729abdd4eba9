namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views;
    using BriraLin.Framework;
    using System.Linq;
    
    /// <summary>
    /// Raised with the family-name formats' example names when they change.
    /// </summary>
    public delegate void FamilyNameChangeHandler(string description);

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FamilyNameViewModel : NotificationObject
    {
        /// <summary>
        /// At most this many name formats.
        /// </summary>
        public const int MaxNameFormats = 5;

        FamilyNameMappingRule _materialMappingRules = new FamilyNameMappingRule();

        /// <summary>
        /// Raised after the name formats were written into the rule.
        /// </summary>
        public event FamilyNameChangeHandler FamilyNameChange;

		private IRevitModelManager _RevitModelMgr;
		[Import]
		public IRevitModelManager RevitModelMgr
		{
			get { return _RevitModelMgr; }
			set { _RevitModelMgr = value; }
		}

        private IComponentGroupManager _GroupManager;
        [Import]
        public IComponentGroupManager GroupManager
        {
            get { return _GroupManager; }
            set { _GroupManager = value; }
        }

        private ObservableCollection<NameFormatItemViewModel> _nameFormatItems = new ObservableCollection<NameFormatItemViewModel>();
        public ObservableCollection<NameFormatItemViewModel> NameFormatItems
        {
            get { return _nameFormatItems; }
            private set
            {
                _nameFormatItems = value;
            }
        }

        private bool _isChanged = false;
        public bool IsChanged
        {
            get { return _isChanged; }
            set
            {
                if (value == true)
                {
                    // maxmium number is five
                    if (NameFormatItems.Count > MaxNameFormats)
                    {
                        MessageBox.Show("最多设置5项", "提示", MessageBoxButton.OK, MessageBoxImage.Error);
                        // Undoes only the most recent addition: after one over-limit append the
                        // list holds six items and the last one is removed, leaving five, so the
                        // rules are not rewritten on this call.
                        NameFormatItems.RemoveAt(NameFormatItems.Count-1);
                        _isChanged = false;
                        return;
                    }
                    _isChanged = true;
                    // The rules are rebuilt from the list on every accepted change, so moves,
                    // edits and deletes all go through this setter with true rather than editing
                    // the rules directly.
                    FormatFamilyName();
                    if (FamilyNameChange != null)
                        FamilyNameChange(string.Join(";", NameFormatItems.Select(i => i.ExampleName)));
                }
                else
                {
                    _isChanged = false;
                }
            }
        }

        /// <summary>
        /// set name
        /// </summary>
        private void FormatFamilyName()
        {
            // The rule's options are rebuilt from the list in the same order, one per item.
            _materialMappingRules.FamilyNameOptions.Clear();
            foreach (NameFormatItemViewModel nameFormatItemViewModel in NameFormatItems)
            {
                var keys = nameFormatItemViewModel.NameKeys ?? new List<FamilyNameClass>();
                _materialMappingRules.FamilyNameOptions.Add(new FamilyNameOption
                {
                    ApplyComponentNames = nameFormatItemViewModel.ApplyComponents,
                    OptionKeys = keys,
                    ExampleName = nameFormatItemViewModel.ExampleName,
                    SplitChars = keys.Where(k => k.FamilyNameType == FamilyNameType.SpiltChar && !string.IsNullOrEmpty(k.Name)).Select(k => k.Name[0]).ToList()
                });
            }
        }

        #region move up and move down

        /// <summary>
        /// Can move up
        /// </summary>
        public bool CanMoveUp
        {
            get
            {
                // Moving up needs an item above, so index 0 and the "no selection" value -1 both
                // return false.
                if (NameFormatItems.Count <= 1 || SelectedIndex<=0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Can move down
        /// </summary>
        public bool CanMoveDown
        {
            get {
                // Moving down needs an item below; the last index is Count - 1.
                if (NameFormatItems.Count <= 1 || SelectedIndex >= NameFormatItems.Count - 1)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// can edit or delete
        /// </summary>
        public bool CanEditOrDelete
        {
            get {
                if (NameFormatItems.Count <= 0 || SelectedIndex < 0)
                {
                    return false;
                }
                return true;
            }
        }

        private int _selectedIndex = -1;
        public int SelectedIndex 
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value; 
            }
        }

        public ICommand MoveUpCommand { get; private set; }
        public ICommand MoveDownCommand { get; private set; }

        public ICommand AddCommand { get; private set; }
        public ICommand EditCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }
        public ICommand MouseDoubleClickCommand { get; private set; }

        void MoveUp(object obj)
        {
            // Swaps the selected item with the one above it. SelectedIndex is not changed here, so
            // it still points at the old position, which now holds the other item.
            NameFormatItemViewModel item1 = NameFormatItems[SelectedIndex - 1];
            NameFormatItems[SelectedIndex - 1] = NameFormatItems[SelectedIndex];
            NameFormatItems[SelectedIndex] = item1;
            IsChanged = true;
        }

        void MoveDown(object obj)
        {
            NameFormatItemViewModel item1 = NameFormatItems[SelectedIndex + 1];
            NameFormatItems[SelectedIndex + 1] = NameFormatItems[SelectedIndex];
            NameFormatItems[SelectedIndex] = item1;
            IsChanged = true;
        }

        void Add(object obj)
        {
            var item = new NameFormatItemViewModel();
            if (EditNameFormat(obj as Control, item))
            {
                NameFormatItems.Add(item);
                IsChanged = true;
            }
        }

        void Edit(object obj)
        {
            // Passes the selected item itself, so the window changes that item in place;
            // SelectedIndex must be a valid index here.
            if (EditNameFormat(obj as Control, NameFormatItems[SelectedIndex]))
            {
                IsChanged = true;
            }
        }

        void Delete(object obj)
        {
            // Needs a valid SelectedIndex; -1 or an index past the end throws.
            NameFormatItems.RemoveAt(SelectedIndex);
            IsChanged = true;
        }

        /// <summary>
        /// open detail setting window when mouse double clicked
        /// </summary>
        /// <param name="obj"></param>
        void MouseDoubleClick(object obj)
        {
            // Double-clicking with nothing selected does nothing, instead of opening an edit
            // window for index -1.
            if (SelectedIndex >= 0)
            {
                Edit(obj);
            }
        }

        #endregion

        /// <summary>
        /// constructor method
        /// </summary>
        public FamilyNameViewModel()
        {
            // These commands have no can-execute check, so the CanMoveUp, CanMoveDown and
            // CanEditOrDelete properties are the only place where the selection is checked against
            // the list.
            this.MoveUpCommand = new DelegateCommand<object>(MoveUp);
            this.MoveDownCommand = new DelegateCommand<object>(MoveDown);
            this.AddCommand = new DelegateCommand<object>(Add);
            this.EditCommand = new DelegateCommand<object>(Edit);
            this.DeleteCommand = new DelegateCommand<object>(Delete);
            this.MouseDoubleClickCommand = new DelegateCommand<object>(MouseDoubleClick);
        }

        public void IntiData(MaterialMappingRules materialMappingRules)
        {
            if (null != materialMappingRules)
            {
                // From here on the project's family-name rule is edited in place by every later
                // change; a project without one gets one.
                var familyName = materialMappingRules.GetRule(MaterialSourceType.FamilyName) as FamilyNameMappingRule;
                if (null == familyName)
                {
                    familyName = new FamilyNameMappingRule { Level = materialMappingRules.GetAllRules().Count, IsInUse = true };
                    materialMappingRules.Add(familyName);
                }
                this._materialMappingRules = familyName;
                NameFormatItems.Clear();
                //set form data
                foreach (FamilyNameOption option in familyName.FamilyNameOptions.Take(MaxNameFormats))
                {
                    NameFormatItems.Add(new NameFormatItemViewModel
                    {
                        ApplyComponents = option.ApplyComponentNames,
                        NameKeys = option.OptionKeys,
                        ExampleName = option.ExampleName
                    });
                }
                _isChanged = false;
            }
        }

        public void SaveData()
        {
            // The name formats are written into the project's family-name rule.
            FormatFamilyName();
        }

        /// <summary>
        /// Opens the name format window on the item (its keys) and then the component choice (its
        /// components); true when the format was confirmed.
        /// </summary>
        private bool EditNameFormat(Control owner, NameFormatItemViewModel item)
        {
            var window = MefContainer.Container.GetExportedValue<DefineFamilyNameFormat>();
            window.Owner = owner != null ? Window.GetWindow(owner) : null;
            window.ViewModel.InitializeData(this.FamilyNameClassManager.GetAllClasses().Concat(this.FamilyNameClassManager.GetAllSplitClasses()).ToList(),
                string.Concat((item.NameKeys ?? new List<FamilyNameClass>()).Select(k => k.Name)));
            if (window.ShowDialog() != true)
            {
                return false;
            }
            item.NameKeys = window.ViewModel.SelectedNameKeys;
            item.ExampleName = window.ViewModel.ExampleName;
            item.ApplyComponents = StructRowPicker.PickComponents(item.ApplyComponents);
            return true;
        }

        [Import]
        public BriraLin.RAC.Core.Core.ModelMappingManager.IFamilyNameClassManager FamilyNameClassManager { get; set; }
}
}
