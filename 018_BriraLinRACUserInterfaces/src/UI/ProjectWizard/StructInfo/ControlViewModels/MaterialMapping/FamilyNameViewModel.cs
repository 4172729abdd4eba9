/*
 * Keeps an ordered list of name-format items that together define a family name, and writes that
 * list into a material-mapping rules object. Adding or editing goes through a modal settings
 * dialog that is handed this view model; deleting and reordering act on the list directly. Each of
 * these then sets IsChanged to true, which enforces the five-item cap, rebuilds the rules'
 * family-name option keys, and raises FamilyNameChange. IntiData loads stored keys by running each
 * through a settings window without showing it, and SaveData passes the current model's ID string
 * to the group manager.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core;
    using BriraLin.RAC.Core.Core.ComponentManager;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
    using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
    using GlobalConfig = BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands.GlobalConfig;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Linq;
    using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Controls.MaterialMapping;
    using BriraLin.RAC.Common;
    
    /// <summary>
    /// Raised with the family name's parts when they change.
    /// </summary>
    public delegate void FamilyNameChangeHandler(string description);

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FamilyNameViewModel : NotificationObject
    {
        /// <summary>
        /// Rules object that FormatFamilyName writes into; IntiData replaces it with the caller's
        /// rules, so later edits change that shared object.
        /// </summary>
        MaterialMappingRules _materialMappingRules = new MaterialMappingRules();

        /// <summary>
        /// Raised after the parts were written into the rules.
        /// </summary>
        public event FamilyNameChangeHandler FamilyNameChange;

		private IRevitModelManager _RevitModelMgr;
		/// <summary>
		/// Filled by MEF composition and handed on to every settings window, so it must be set
		/// before Add, Edit or IntiData runs.
		/// </summary>
		[Import]
		public IRevitModelManager RevitModelMgr
		{
			get { return _RevitModelMgr; }
			set { _RevitModelMgr = value; }
		}

        private IComponentGroupManager _GroupManager;
        /// <summary>
        /// Also imported by MEF; SaveData dereferences it, as it does RevitModelMgr.
        /// </summary>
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
            // Only a true value does any work. It reformats the rules and notifies listeners.
            // False just clears the flag.
            set
            {
                if (value == true)
                {
                    // maxmium number is five
                    if (NameFormatItems.Count > 5)
                    {
                        CommonForViewModel.ShowErrorMsg("最多设置5项");
                        NameFormatItems.RemoveAt(NameFormatItems.Count-1);
                        _isChanged = false;
                        return;
                    }
                    _isChanged = true;
                    FormatFamilyName();
                    // Listeners get the display names joined in list order, so items "A" and "B"
                    // produce "A+B".
                    if (FamilyNameChange != null)
                        FamilyNameChange(string.Join("+", NameFormatItems.Select(i => i.DisplayName)));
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
            // An empty list leaves AttributeName at its previous value, while FamilyName below is
            // still emptied.
            if (NameFormatItems.Count > 0)
            {
                _materialMappingRules.AttributeName = NameFormatItems[0].DisplayName;       
            }
            // A new FamilyNameOption is assigned before filling, so OptionKeys matches the current
            // list in the same order, with one entry per item.
            _materialMappingRules.FamilyName = new FamilyNameOption();
            
            _materialMappingRules.FamilyName.OptionKeys.Clear();
            foreach (NameFormatItemViewModel nameFormatItemViewModel in NameFormatItems)
            {
                // Each item becomes one key: its source display name, source type, parameter name
                // as Code, and format as ExampleName.
                FamilyNameClass baseName = new FamilyNameClass();
                baseName.Name = nameFormatItemViewModel.SourceDisplayName;
                baseName.FamilyNameType = nameFormatItemViewModel.SourceType;
                baseName.Code = nameFormatItemViewModel.ParameterName;
                baseName.ExampleName = nameFormatItemViewModel.Format;
                _materialMappingRules.FamilyName.OptionKeys.Add(baseName);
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
                // Example: with three items, index 0 gives false and indexes 1 and 2 give true.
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
                // Example: with three items, index 2 is the last one, since 2 >= 3 - 1, so it
                // gives false.
                if (NameFormatItems.Count <= 1 || SelectedIndex < 0 || SelectedIndex >= NameFormatItems.Count - 1)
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
                // Any index from 0 up is accepted. It is not checked against Count here.
                if (NameFormatItems.Count <= 0 || SelectedIndex < 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The value -1 means no selection. The setter raises no property-change notification.
        /// </summary>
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
            // Swaps the selected item with the one above it. It requires SelectedIndex to be at
            // least 1, the condition CanMoveUp reports. SelectedIndex itself is left unchanged.
            NameFormatItemViewModel itemAbove = NameFormatItems[SelectedIndex - 1];
            NameFormatItems[SelectedIndex - 1] = NameFormatItems[SelectedIndex];
            NameFormatItems[SelectedIndex] = itemAbove;
            IsChanged = true;
        }

        void MoveDown(object obj)
        {
            // Mirror of MoveUp. It requires a selected item that has an item after it.
            NameFormatItemViewModel itemBelow = NameFormatItems[SelectedIndex + 1];
            NameFormatItems[SelectedIndex + 1] = NameFormatItems[SelectedIndex];
            NameFormatItems[SelectedIndex] = itemBelow;
            IsChanged = true;
        }

        void Add(object obj)
        {
            // The command parameter must be a Control; its containing window becomes the dialog's
            // owner.
            FamilyNameAttributeSettingWindow addFamilyNameAttributeSettingWindow = new FamilyNameAttributeSettingWindow();
            addFamilyNameAttributeSettingWindow.Owner = Window.GetWindow((Control)obj);
            addFamilyNameAttributeSettingWindow.RevitModelMgr = this.RevitModelMgr;
            addFamilyNameAttributeSettingWindow.GroupManager = this.GroupManager;
            addFamilyNameAttributeSettingWindow.FamilyNameViewModel = this;
            addFamilyNameAttributeSettingWindow.IntiData(GlobalConfig.FamilyName, null);
            // IsChanged is set only when the dialog returns true. Closing it any other way leaves
            // the rules as they were.
            if ((bool)addFamilyNameAttributeSettingWindow.ShowDialog() == true)
            {
                IsChanged = true;
            }
        }

        void Edit(object obj)
        {
            FamilyNameAttributeSettingWindow addFamilyNameAttributeSettingWindow = new FamilyNameAttributeSettingWindow();
            addFamilyNameAttributeSettingWindow.Owner = Window.GetWindow((Control)obj);
            addFamilyNameAttributeSettingWindow.RevitModelMgr = this.RevitModelMgr;
            addFamilyNameAttributeSettingWindow.GroupManager = this.GroupManager;
            addFamilyNameAttributeSettingWindow.FamilyNameViewModel = this;
            // Same setup as Add, but the selected item is passed so the dialog opens on it. It
            // requires a valid SelectedIndex.
            addFamilyNameAttributeSettingWindow.IntiData(GlobalConfig.FamilyName, NameFormatItems[SelectedIndex]);
            if ((bool)addFamilyNameAttributeSettingWindow.ShowDialog() == true)
            {
                IsChanged = true;
            }
        }

        void Delete(object obj)
        {
            // Removal goes through IsChanged like the other edits, so the rules and listeners see
            // the shorter list.
            NameFormatItems.RemoveAt(SelectedIndex);
            IsChanged = true;
        }

        /// <summary>
        /// open detail setting window when mouse double clicked
        /// </summary>
        /// <param name="obj"></param>
        void MouseDoubleClick(object obj)
        {
            // Guards against a double click with no selection, which Edit would otherwise index
            // with -1.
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
            // Each command is built from its execute method alone. The handlers rely on the
            // current selection fitting the operation.
            this.MoveUpCommand = new DelegateCommand<object>(MoveUp);
            this.MoveDownCommand = new DelegateCommand<object>(MoveDown);
            this.AddCommand = new DelegateCommand<object>(Add);
            this.EditCommand = new DelegateCommand<object>(Edit);
            this.DeleteCommand = new DelegateCommand<object>(Delete);
            this.MouseDoubleClickCommand = new DelegateCommand<object>(MouseDoubleClick);
        }

        /// <summary>
        /// This runs once per set of rules to load: items found already in the list count toward
        /// the position passed for each key.
        /// </summary>
        public void IntiData(MaterialMappingRules materialMappingRules)
        {
            // Set revit model mgr
            SetRevitModelMgr();

            // With null rules, or rules without a family-name option, only SetRevitModelMgr runs
            // and the list is left as it is.
            if (null != materialMappingRules)
            {
                this._materialMappingRules = materialMappingRules;
                // The option is captured before the loop. Setting IsChanged replaces the rules'
                // FamilyName each time, but the loop keeps walking the keys it started with.
                FamilyNameOption familyName = materialMappingRules.FamilyName;
                if (null != familyName)
                {
                    //set form data
                    foreach (FamilyNameClass baseName in familyName.OptionKeys)
                    {

                        // Loading stops once the list holds more items than
                        // GlobalConfig.FamilyName.
                        if (NameFormatItems.Count > GlobalConfig.FamilyName)
                        {
                            break;
                        }
                        FamilyNameAttributeSettingWindow addFamilyNameAttributeSettingWindow = new FamilyNameAttributeSettingWindow();
                        addFamilyNameAttributeSettingWindow.RevitModelMgr = this.RevitModelMgr;
                        addFamilyNameAttributeSettingWindow.GroupManager = this.GroupManager;
                        addFamilyNameAttributeSettingWindow.FamilyNameViewModel = this;
                        // The window is only initialised, never shown. It receives the 1-based
                        // position the key would take and the stored key.
                        addFamilyNameAttributeSettingWindow.IntiData(NameFormatItems.Count + 1, baseName);
                        // Set after every key, so formatting and FamilyNameChange run once per
                        // loaded key.
                        IsChanged = true;
                    }
                }
            }
        }

        public void SaveData()
        {
            //store parameter name to  xml file
            GroupManager.Deserialize(RevitModelMgr.CurrentRevitModelInfo.IDString);          

            // save parameter names
            GlobalConfig.SetBaseParameterName();
        }
    }
}
