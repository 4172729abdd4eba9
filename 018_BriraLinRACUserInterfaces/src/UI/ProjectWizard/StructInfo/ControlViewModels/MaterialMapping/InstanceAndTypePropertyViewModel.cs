using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping
{
    /// <summary>
    /// NonShared gives each view its own instance, so each material source type keeps a separate
    /// list, selection and change flag.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class InstanceAndTypePropertyViewModel : NotificationObject
    {
        private PropertyMappingRule _mappingRules;
        private MaterialSourceType _materialSourceType;
        private ObservableCollection<RevitPropertyDataViewModel> _propertyDatas;
        //是否已经被更改
        private bool _isChanged;

        private int _selectedIndex;

        private ICommand _addCommand;
        private ICommand _deleteCommand;
        private ICommand _moveUpCommand;
        private ICommand _moveDownCommand;

        private ICommand _showComponentWindowCommand;
        /// <summary>
        /// Construct
        /// </summary>
        public InstanceAndTypePropertyViewModel()
        {
             
            //设置默认值
            PropertyNames = new List<string>();
            // The first entry is a placeholder name used as it stands; order here is the order
            // offered in the picker.
            PropertyNames.Add("already renamed__unnamed");
            PropertyNames.Add("Comments");
            PropertyNames.Add("Mark");
            PropertyNames.Add("Keynote");
            PropertyNames.Add("Type Comments");
            PropertyNames.Add("Model");
            PropertyNames.Add("Manufacturer");
            PropertyNames.Add("Type Name");
            PropertyNames.Add("Thickness");
            PropertyNames.Add("Volume");
            PropertyNames.Add("Area");
            PropertyNames.Add("Length");
            PropertyNames.Add("Perimeter");
            PropertyNames.Add("Assembly Code");
            PropertyNames.Add("Cost");

            MappingTypes = new List<string>();
            MappingTypes.Add("Reinforcing");
            MappingTypes.Add("Finishing");
            MappingTypes.Add("Insulation");
            MappingTypes.Add("Concrete Finishing");
            MappingTypes.Add("Sheathing");
            MappingTypes.Add("Exterior Shell");
            MappingTypes.Add("Membrane");
            MappingTypes.Add("Structural");
            MappingTypes.Add("Framing");
            MappingTypes.Add("Ductwork");
            MappingTypes.Add("Pipework");

            // Commands carry no CanExecute delegate, so the buttons are never disabled by these
            // commands; each handler checks its own bounds instead.
            AddCommand = new DelegateCommand(OnAddCommandExecute);
            DeleteCommand = new DelegateCommand(OnDeleteCommandExecute);
            MoveUpCommand = new DelegateCommand(OnMoveUpCommandExecute);
            MoveDownCommand = new DelegateCommand(OnMoveDownCommandExecute);

            ShowComponentWindowCommand = new DelegateCommand(OnShowComponetnWindowExecute);
        }


        /// <summary>
        /// 数据集合
        /// </summary>
        public ObservableCollection<RevitPropertyDataViewModel> PropertyDatas
        {
            get { return _propertyDatas; }
            private set { _propertyDatas = value; RaisePropertyChanged("PropertyDatas"); }
        }

        /// <summary>
        /// 是否已经被更改
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
            set
            {
                _isChanged = value;
                this.RaisePropertyChanged(() => this.IsChanged);
                if (value && PropertyChange != null && PropertyDatas != null)
                    PropertyChange(string.Join(";", PropertyDatas.Select(d => d.PropertyName)));
            }
        }

        /// <summary>
        /// Raised with the rows' property names when the rows change.
        /// </summary>
        public event System.Action<string> PropertyChange;

        /// <summary>
        /// 可选的属性
        /// </summary>
        public IList<string> PropertyNames { get; private set; }

        /// <summary>
        /// 可选的映射类型
        /// </summary>
        public IList<string> MappingTypes { get; private set; }

        /// <summary>
        /// 是否可以删除
        /// </summary>
        public bool CanDelete
        {
            // Throws if called before InitData, because PropertyDatas is still null until then.
            get { return PropertyDatas.Count(d => d.IsSelected) > 0; }
        }

        /// <summary>
        /// 是否可以下移
        /// </summary>
        public bool CanMoveDown
        {
            // SelectedIndex of -1 (no selection) or the last row gives false; with an empty list
            // Count - 1 is -1, so it is false too.
            get { return SelectedIndex >= 0 && SelectedIndex < PropertyDatas.Count - 1; }
        }

        /// <summary>
        /// 是否可以上移
        /// </summary>
        public bool CanMoveUp
        {
            // Index 0 cannot move up; the upper bound guards a stale index left after rows were
            // deleted.
            get { return SelectedIndex > 0 && SelectedIndex < PropertyDatas.Count; }
        }

        /// <summary>
        /// SelectedIndex
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set { _selectedIndex = value; this.RaisePropertyChanged(() => this.SelectedIndex); }
        }

        public ICommand AddCommand
        {
            get { return _addCommand; }
            private set { _addCommand = value; }
        }

        public ICommand DeleteCommand
        {
            get { return _deleteCommand; }
            private set { _deleteCommand = value; }
        }

        public ICommand MoveUpCommand
        {
            get { return _moveUpCommand; }
            private set { _moveUpCommand = value; }
        }

        public ICommand MoveDownCommand
        {
            get { return _moveDownCommand; }
            private set { _moveDownCommand = value; }
        }

        public ICommand ShowComponentWindowCommand
        {
            get { return _showComponentWindowCommand; }
            private set { _showComponentWindowCommand = value; }
        }

        private void OnAddCommandExecute()
        {
            if (PropertyDatas != null)
            {
                // A new row starts from the rule's default item; it reaches the rule when saved.
                PropertyDatas.Add(new RevitPropertyDataViewModel(PropertyMappingRule.DefaultRuleItem) 
                {
                    MappingRules = this._mappingRules,
                    MaterialSourceType = this._materialSourceType

                });
                IsChanged = true;
            }
        }

        private void OnDeleteCommandExecute()
        {
            if (PropertyDatas != null)
            {
                // The selection is copied to a list first, because removing from the collection
                // while enumerating the query would throw.
                var itemsToRemove = PropertyDatas.Where(d => d.IsSelected).ToList();
                foreach (RevitPropertyDataViewModel item in itemsToRemove)
                {
                    PropertyDatas.Remove(item);
                }
                IsChanged = true;
            }
        }

        private void OnMoveUpCommandExecute()
        {
            // The index is read once so the move and the new selection use the same value even if
            // the binding updates SelectedIndex during Move.
            int index = SelectedIndex;
            if (PropertyDatas != null)
            {
                if (index > 0 && index < PropertyDatas.Count)
                {
                    PropertyDatas.Move(index, index - 1);
                    // Selection follows the moved row so repeated clicks keep moving the same
                    // item.
                    SelectedIndex = index - 1;
                }
            }
        }

        private void OnMoveDownCommandExecute()
        {
            int index = SelectedIndex;
            if (PropertyDatas != null)
            {
                if (index >= 0 && index < PropertyDatas.Count - 1)
                {
                    PropertyDatas.Move(index, index + 1);
                    SelectedIndex = index + 1;
                }
            }

        }

        /// <summary>
        /// Writes the edited rows back into the shared rule list: replaces or appends rows without
        /// an Id, replaces rows with an Id, drops stored rows of this source type that no longer
        /// appear, then renumbers every rule. Must run after InitData.
        /// </summary>
        public void SaveData()
        {
            // The rule's items become the rows, in the rows' order.
            if (_mappingRules == null || PropertyDatas == null)
                return;
            _mappingRules.RuleItems.Clear();
            foreach (var data in PropertyDatas)
            {
                _mappingRules.RuleItems.Add(data.SaveData());
            }
        }

        public void InitData(MaterialMappingRules mappingRules , MaterialSourceType materialSourceType)
        {
            _materialSourceType = materialSourceType;
            // The project's rule of that source is edited; a project without one gets one.
            _mappingRules = mappingRules.GetRule(materialSourceType) as PropertyMappingRule;
            if (_mappingRules == null)
            {
                _mappingRules = materialSourceType == MaterialSourceType.TypeProperty
                    ? (PropertyMappingRule)new TypePropertyMappingRule()
                    : new InstancePropertyMappingRule();
                _mappingRules.Level = mappingRules.GetAllRules().Count;
                _mappingRules.IsInUse = true;
                mappingRules.Add(_mappingRules);
            }
            PropertyNames = PropertyMappingRule.PropertyNames;
            MappingTypes = PropertyMappingRule.MappingTypes;

            // Each row keeps a reference to the shared rule object.
            var propertyDatas = _mappingRules.RuleItems.Select(d => new RevitPropertyDataViewModel(d) {
                         MappingRules = this._mappingRules,
                         MaterialSourceType = this._materialSourceType
                        }).ToList();
            
           ObservableCollection<RevitPropertyDataViewModel> datas = new ObservableCollection<RevitPropertyDataViewModel>(propertyDatas);
           // A new collection is assigned so the change notification rebinds the grid.
           PropertyDatas = datas;
           _isChanged = false;
        }

        private void OnShowComponetnWindowExecute()
        {
            // The chosen component classes become the selected row's.
            if (PropertyDatas == null || SelectedIndex < 0 || SelectedIndex >= PropertyDatas.Count)
                return;
            var row = PropertyDatas[SelectedIndex];
            row.ComponentNames = StructRowPicker.PickComponents(row.ComponentNames);
            IsChanged = true;
        }


    }
}
