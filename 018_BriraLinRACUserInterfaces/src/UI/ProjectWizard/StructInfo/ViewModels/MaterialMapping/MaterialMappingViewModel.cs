/*
 * Backs a wizard page that lists the project's material mapping rules as reorderable rows and
 * writes them back. GetData must run first: it reads the rules from the imported model manager,
 * passes them to the family-name editor and the two property editors, builds one row per rule,
 * creates the move commands and then hooks the change events through InitData. Each editor event
 * copies the edited description into the selected row, and any edit or reorder sets IsChanged.
 * SaveData has the property editors save, then, only when something changed, rebuilds the rule set
 * from the rows in their current order.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Models;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels.MaterialMapping;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping
{
    /// <summary>
    /// NonShared makes the container create a new instance for each import, so each page instance
    /// has its own rows and change flag.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class MaterialMappingViewModel : NotificationObject
    {
        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        [Import]
        public InstanceAndTypePropertyViewModel InstancePropertyViewModel { get; set; }
        [Import]
        public InstanceAndTypePropertyViewModel TypePropertyViewModel { get; set; }
        [Import]
        public FamilyNameViewModel FamilyNameViewModel { get; set; }
        /// <summary>
        /// Set by the collection and editor handlers hooked in InitData; GetData clears it after
        /// loading, and SaveData rebuilds the rules only while it is true.
        /// </summary>
        bool _IsChanged;
        public bool IsChanged { get { return _IsChanged; } set { _IsChanged = value; } }


        MaterialMappingRules _SelectedMappingRule;

        int _SelectedIndex;

        /// <summary>
        /// With 3 rows, index 0 gives up false and down true, index 2 gives up true and down false,
        /// and index -1 disables both.
        /// </summary>
        public bool CanMoveUp { get { return _SelectedIndex >= 1 && _SelectedIndex <= MappingWays.Count - 1; } }
        public bool CanMoveDown { get { return _SelectedIndex >= 0 && _SelectedIndex < MappingWays.Count - 1; } }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                // Setting the index does not move a row; it only updates the move-availability
                // notifications.
                _SelectedIndex = value;
                RaisePropertyChanged("CanMoveUp", "CanMoveDown", "CanMoveTop", "CanMoveBottom");
            }
        }

        #region 界面显隐

        /// <summary>
        /// GetData gives each row its load position as ID, so only the selected row matches and the
        /// count is 1 for its own source type. For example, a selected family-name row collapses
        /// this editor and leaves the two property editors visible.
        /// </summary>
        public Visibility CanFamilyNameSet
        {
            get
            {
                if (MappingWays.Count != 0)
                {
                    var selectItem = MappingWays[SelectedIndex];
                    var items = MappingWays.Where(item => item.ID == selectItem.ID).ToList();
                    return items.Where(item => item.SourceType == MaterialSourceType.FamilyName).Count() == 1 ? Visibility.Collapsed : Visibility.Visible;
                }
                else return Visibility.Visible;
            }
        }
        public Visibility CanInstancePropertySet
        {
            get
            {
                if (MappingWays.Count != 0)
                {
                    var selectItem = MappingWays[SelectedIndex];
                    var items = MappingWays.Where(item => item.ID == selectItem.ID).ToList();
                    return items.Where(item => item.SourceType == MaterialSourceType.InstanceProperty).Count() == 1 ? Visibility.Collapsed : Visibility.Visible;
                }
                else return Visibility.Visible;

            }
        }
        public Visibility CanTypePropertySet
        {
            get
            {
                if (MappingWays.Count != 0)
                {
                    var selectItem = MappingWays[SelectedIndex];
                    var items = MappingWays.Where(item => item.ID == selectItem.ID).ToList();
                    return items.Where(item => item.SourceType == MaterialSourceType.TypeProperty).Count() == 1 ? Visibility.Collapsed : Visibility.Visible;
                }
                else return Visibility.Visible;
            }
        }

        ICommand _MoveUpCommand;
        public ICommand MoveUpCommand { get { return _MoveUpCommand; } private set { _MoveUpCommand = value; } }
        ICommand _MoveDownCommand;
        public ICommand MoveDownCommand { get { return _MoveDownCommand; } private set { _MoveDownCommand = value; } }


        #endregion

        ObservableCollection<MaterialDataViewModel> _MappingWays;
        public ObservableCollection<MaterialDataViewModel> MappingWays
        {
            get { return _MappingWays; }
            set { _MappingWays = value; }
        }

     



        public void InitData()
        {
            #region 绑定事件

            // A Move on the collection also raises this event, so reordering counts as a change.
            MappingWays.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler((sender, e) =>
            {
                IsChanged = true;
            });

            // The new description goes to whichever row is selected when the event fires, so the
            // selection must point at the row being edited.
            FamilyNameViewModel.FamilyNameChange += new FamilyNameChangeHandler((des) =>
            {
                IsChanged = true;
                MappingWays[SelectedIndex].Description = des;
                RaisePropertyChanged("MappingWays");
            });
               
            InstancePropertyViewModel.PropertyChange+=(des)=>{ 
            
                        IsChanged = true;
                        MappingWays[SelectedIndex].Description = des;
                        RaisePropertyChanged("MappingWays");
                    
            };
            TypePropertyViewModel.PropertyChange+=(des)=>{
                IsChanged = true;
                
                MappingWays[SelectedIndex].Description = des;
                        RaisePropertyChanged("MappingWays");
                    
            };

            #endregion

        }

        /// <summary>
        /// The property editors save even when nothing changed here; the early return below only
        /// skips rebuilding the rules.
        /// </summary>
        public void SaveData()
        {
            // The property tabs' rows become the rules' rows being edited.
            InstancePropertyViewModel.SaveData();
            TypePropertyViewModel.SaveData();
            //存储数据到工厂模式数据库
            if (!IsChanged) return;
            // Existing rules are discarded and re-created one per row, so the rows' current order
            // becomes the order in which rules are created.
            RevitModelManager.MaterialMappingRules.Clear();

            foreach (var mappingItem in MappingWays)
            {
                switch (mappingItem.SourceType)
                {
                    case MaterialSourceType.FamilyName:
                        {
                            // Create returns a base rule; the cast assumes the family-name kind
                            // yields a FamilyNameMappingRule, and a null result throws on the
                            // next line.
                            var Pmrs = RevitModelManager.MaterialMappingRules.Create(MaterialSourceType.FamilyName) as FamilyNameMappingRule;
                            Pmrs.FamilyName = mappingItem.Description;
                        }
                        break;
                    case MaterialSourceType.TypeProperty:
                        {
                            var Pmrs = RevitModelManager.MaterialMappingRules.Create(MaterialSourceType.TypeProperty) as PropertyMappingRule;
                            Pmrs.FamilyNameRule = mappingItem.Description;
                        }
                        break;
                    case MaterialSourceType.InstanceProperty:
                        {
                            var Pmrs = RevitModelManager.MaterialMappingRules.Create(MaterialSourceType.InstanceProperty) as PropertyMappingRule;
                            Pmrs.FamilyNameRule = mappingItem.Description;
                        }
                        break;
                    // A source type not listed above produces no rule, so that row is dropped from
                    // the saved set.
                    default:
                        break;
                }
            }
            // Called once after every row has been added, so the whole rebuilt set is updated in
            // one pass.
            RevitModelManager.MaterialMappingRules.UpdateAll();
        }

        public MaterialMappingViewModel() {
          
        }

        /// <summary>
        /// Reads the project's material mapping rules: one row per rule in the order of their
        /// levels, and each rule's contents into its editor.
        /// </summary>
        public void GetData()
        {
            var rules = RevitModelManager.MaterialMappingRules;
            FamilyNameViewModel.IntiData(rules);
            InstancePropertyViewModel.InitData(rules, MaterialSourceType.InstanceProperty);
            TypePropertyViewModel.InitData(rules, MaterialSourceType.TypeProperty);
            // ID is the row's position at load time and does not change when rows are moved later.
            MappingWays = new ObservableCollection<MaterialDataViewModel>(rules.GetAllRules().Select((r, i) => new MaterialDataViewModel
            {
                ID = i,
                IsEnabled = r.IsInUse,
                Level = r.Level,
                SourceType = r.SourceType,
                DataSource = SourceName(r.SourceType)
            }));
            // An empty list gets -1; the visibility getters check Count before indexing, and both
            // move checks fail at -1.
            SelectedIndex = MappingWays.Count > 0 ? 0 : -1;
            // The commands exist only after GetData; before that both properties return null.
            MoveUpCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(() => Move(-1));
            MoveDownCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(() => Move(1));
            // InitData must run after MappingWays is replaced, because it subscribes to the new
            // collection's CollectionChanged event.
            InitData();
            // Cleared last so that loading counts as no change and SaveData skips the rebuild
            // unless the user edits or reorders.
            IsChanged = false;
            RaisePropertyChanged("MappingWays");
        }

        /// <summary>
        /// An offset of -1 moves the selected row up and 1 moves it down; the guard ignores a move
        /// past either end.
        /// </summary>
        private void Move(int offset)
        {
            if ((offset < 0 && !CanMoveUp) || (offset > 0 && !CanMoveDown)) return;
            int index = SelectedIndex;
            // From index 1 with offset -1, the row moves to position 0 and the row that was at 0
            // moves to position 1.
            MappingWays.Move(index, index + offset);
            // The selection follows the moved row, so a repeated command keeps moving the same
            // row.
            SelectedIndex = index + offset;
        }

        /// <summary>
        /// Returns the row's display label; any type other than family name or type property gets
        /// the instance-property label.
        /// </summary>
        private static string SourceName(MaterialSourceType type)
        {
            switch (type)
            {
                case MaterialSourceType.FamilyName:
                    return "族名称";
                case MaterialSourceType.TypeProperty:
                    return "类型属性";
                default:
                    return "实例属性";
            }
        }
    }
}

