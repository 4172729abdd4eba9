/*
 * Edits the material-mapping rows of one source type and writes them back into a shared
 * MaterialMappingRules object. InitData must run first: it keeps the rules and the source type,
 * then builds PropertyDatas from the stored rules of that type, ordered by SortIndex. The commands
 * add, delete and reorder rows in that collection. Add and Delete set IsChanged, which raises
 * PropertyChange with the row names. SaveData then merges the rows back into MappingDatas, removes
 * stored rules of this type that have no matching row, and renumbers SortIndex across the whole
 * list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.UserControls.MaterialMapping;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class InstanceAndTypePropertyViewModel : NotificationObject
    {
        /// <summary>
        /// Set by InitData and shared with every row view model. SaveData changes its MappingDatas
        /// list in place.
        /// </summary>
        private MaterialMappingRules _mappingRules;
        /// <summary>
        /// Filters stored rules by comparing its ToString() with each rule's MaterialSourceType
        /// string.
        /// </summary>
        private MaterialSourceType _materialSourceType;
        private ObservableCollection<RevitPropertyDataViewModel> _propertyDatas;
        //是否已经被更改
        private bool _isChanged;

        /// <summary>
        /// Defaults to 0. The move handlers read it and update it so that it keeps following the
        /// moved row.
        /// </summary>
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
            // Fixed choices exposed through PropertyNames. Nothing in this class checks rows
            // against this list or against MappingTypes.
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

            // No can-execute delegates are given, so each command stays enabled. The handlers
            // check for a null PropertyDatas and for bounds themselves.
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
                // Setting false only notifies. Setting true with a listener also sends the row
                // names joined by ";", for example rows "Mark" and "Cost" give "Mark;Cost". This
                // requires PropertyDatas to be non-null.
                _isChanged = value; this.RaisePropertyChanged(() => this.IsChanged);
                if (value && PropertyChange != null)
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
            // Counts checked rows rather than SelectedIndex. It needs InitData to have run,
            // because PropertyDatas starts out null.
            get { return PropertyDatas.Count(d => d.IsSelected) > 0; }
        }

        /// <summary>
        /// 是否可以下移
        /// </summary>
        public bool CanMoveDown
        {
            // Uses the same bounds as the move handlers. With 3 rows, moving down is allowed at
            // index 0 or 1 and moving up at index 1 or 2.
            get { return SelectedIndex >= 0 && SelectedIndex < PropertyDatas.Count - 1; }
        }

        /// <summary>
        /// 是否可以上移
        /// </summary>
        public bool CanMoveUp
        {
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
                // The number comes from the row count. With 2 rows, the new row gets mapNo 3 and
                // the formula "factor3*(pname3+dpname3)".
                int mapNo = PropertyDatas.Count + 1;
                // A new row has no Id, so SaveData matches it to stored rules by position instead
                // of by Id.
                PropertyDatas.Add(new RevitPropertyDataViewModel() 
                {
                    Factor = 1 ,
                    Formula = string.Format("factor{0}*(pname{0}+dpname{0})", mapNo),
                    TrueForMore = -1,
                    TrueForLess = 1,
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
                // ToList takes a snapshot, because removing items from the live
                // ObservableCollection while enumerating it would throw. IsChanged is set even if
                // no row was checked.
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
            int index = SelectedIndex;
            if (PropertyDatas != null)
            {
                if (index > 0 && index < PropertyDatas.Count)
                {
                    // Move raises a single move notification for bound views. Reordering does not
                    // set IsChanged, so PropertyChange is not raised for it.
                    PropertyDatas.Move(index, index - 1);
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
        /// Works in three passes: write each row back, remove stored rules of this source type that
        /// no row matches, and renumber SortIndex. It assumes InitData has already set
        /// _mappingRules and PropertyDatas.
        /// </summary>
        public void SaveData()
        {
           //原值修改
           for (int index = 0; index < PropertyDatas.Count; index++)
           {
               if (PropertyDatas[index].Id == null)
               {
                   // Rows without an Id are matched by position among this source type's stored
                   // rows, ordered by SortIndex; a stored rule with an Id there keeps its own row.
                   var datas = _mappingRules.MappingDatas.Where(d => d.MaterialSourceType == _materialSourceType.ToString()).
                       OrderBy(d => d.SortIndex).ToList<PropertyMappingRuleItem>();
                   // Example: an Id-less row at index 2 with three or more stored rules of this
                   // type replaces the third one only if that rule also lacks an Id. Otherwise the
                   // row is appended.
                   if (index < datas.Count && datas[index].Id == null)
                   {
                      // The stored rule at that position is replaced in MappingDatas itself.
                      int storedIndex = _mappingRules.MappingDatas.IndexOf(datas[index]);
                      _mappingRules.MappingDatas[storedIndex] = PropertyDatas[index].SaveData();
                   }
                   else
                   {
                      // An appended rule sits at the end of MappingDatas, so the final renumbering
                      // gives it a SortIndex after all existing rules.
                      _mappingRules.MappingDatas.Add(PropertyDatas[index].SaveData());
                   }
               }
               else
               {
                   // Every stored rule with the same Id is replaced by a fresh SaveData result. A
                   // row whose Id matches no stored rule is not added.
                   for (int mapDataIndex = 0; mapDataIndex < _mappingRules.MappingDatas.Count; mapDataIndex++)
                   {
                       if (_mappingRules.MappingDatas[mapDataIndex].Id == PropertyDatas[index].Id)
                       {
                           _mappingRules.MappingDatas[mapDataIndex] = PropertyDatas[index].SaveData();
                       }
                   }
               }
           }
           //数据删除
           var itemsToRemove = new List<PropertyMappingRuleItem>();
           // The list is rebuilt after the write-back so that rules appended above are part of the
           // removal check.
           var datas2 = _mappingRules.MappingDatas.Where(d => d.MaterialSourceType == _materialSourceType.ToString()).
                       OrderBy(d => d.SortIndex).ToList();
           //不存在的mappingData 需要从规则中删除
           foreach (var mapData in datas2)
           {
               // Equals(null, null) is true, so a stored rule without an Id survives whenever any
               // row lacks an Id. A rule with an Id is removed once no row carries that Id.
               if (this.PropertyDatas.Where(d => Equals(d.Id, mapData.Id)).FirstOrDefault() == null)
               {
                   itemsToRemove.Add(mapData);
               }
           }
           if(itemsToRemove.Count > 0)
           {
               foreach (var item in itemsToRemove)
               {
                   _mappingRules.MappingDatas.Remove(item);
               }
           }
              
           //排序   
           for (int index = 0; index < _mappingRules.MappingDatas.Count; index++)
           {
                 // Renumbers 0..n-1 over the whole MappingDatas list, other source types included,
                 // so the final order follows list position. For example, [A SortIndex 5, B
                 // SortIndex 2] becomes 0 and 1.
                 _mappingRules.MappingDatas[index].SortIndex = index;
           }
           
        }

        /// <summary>
        /// Replaces PropertyDatas with a new collection through its setter, so bindings are
        /// notified. IsChanged and SelectedIndex are left as they were.
        /// </summary>
        public void InitData(MaterialMappingRules mappingRules , MaterialSourceType materialSourceType)
        {
            _mappingRules = mappingRules;
            _materialSourceType = materialSourceType;
           // A null MappingDatas is replaced with an empty list, because the filtering here and in
           // SaveData enumerates it.
           if( this._mappingRules.MappingDatas == null)
            {
                this._mappingRules.MappingDatas = new List<PropertyMappingRuleItem>();
            }


           var propertyDatas = _mappingRules.MappingDatas.Where(d => d.MaterialSourceType == _materialSourceType.ToString()).
                        OrderBy(d => d.SortIndex).Select(d => new RevitPropertyDataViewModel(d) {
                         MappingRules = this._mappingRules,
                         MaterialSourceType = this._materialSourceType
                          
                        }).ToList();
            
           ObservableCollection<RevitPropertyDataViewModel> datas = new ObservableCollection<RevitPropertyDataViewModel>(propertyDatas);
           PropertyDatas = datas;
        }

        private void OnShowComponetnWindowExecute()
        {
            // Resolves the view from the global MEF container on each call, initializes it with an
            // empty string and shows it non-modally. Nothing from that window flows back into this
            // view model.
            ComponentSelectView componentManageWindow = MefContainer.Container.GetExportedValue<ComponentSelectView>();
            componentManageWindow.ViewModel.Initialize(string.Empty);
            componentManageWindow.Show();
        }


    }
}
