/*
 * Backs a dialog where the user assigns a category to a component group. Initilize must run first:
 * it loads the groups and the category items and preselects one of each. ConfirmCommand maps the
 * chosen category's component type to a construct type ID by list position, sets that ID on the
 * matching group from ComponentGroupList, saves the group through the injected manager, and then
 * sets DialogResult to true. CancelCommand only sets DialogResult to false. The two commands share
 * the selection properties and the loaded group list.
 */
using BriraLin.RAC.Common;
using BriraLin.Log;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;
using BriraLin.RAC.V3.UserInterfaces.ModelingUI.Common.Helpers;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using RevitComponent = BriraLin.RAC.Core.DB.Component.ComponentClass;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// NonShared means MEF builds a new instance for each import, so selections are not shared
    /// between dialogs.
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class SetCategoryViewModel : NotificationObject
    {
        private IComponentGroupManager _componentGroupManager;

        private IList<ComponentGroup> _componentGroupList;
        private bool? _dialogResult = null;
        private ComponentGroup _selectedComponentGroup;
        private ObservableCollection<CategoryItem> _categoryItemList;
        private CategoryItem _selectedCategoryItem;
        private ICommand _confirmCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// This list pairs with ConstructTypeIDList by position, so both lists must keep the same
        /// order and the same count.
        /// </summary>
        private readonly IList<ComponentType> ComponentTypeList = new List<ComponentType>()
        {
            ComponentType.PRE_STRUCTURE,
            ComponentType.FUR_STRUCTURE,
            ComponentType.OTHER_STRUCTURE,
            ComponentType.PRE_ARCHITECTURE,
            ComponentType.FUR_ARCHITECTURE,
            ComponentType.AE,
            ComponentType.AEA,
            ComponentType.BE,
            ComponentType.CE,
            ComponentType.DE,
            ComponentType.FE,
            ComponentType.OTHER
        };

        private readonly IList<ConstructTypeID> ConstructTypeIDList = new List<ConstructTypeID>()
        {
            ConstructTypeID.PRE_STRUCTURE,
            ConstructTypeID.FUR_STRUCTURE,
            ConstructTypeID.OTHER_STRUCTURE,
            ConstructTypeID.PRE_ARCHITECTURE,
            ConstructTypeID.FUR_ARCHITECTURE,
            ConstructTypeID.AE,
            ConstructTypeID.AEA,
            ConstructTypeID.BE,
            ConstructTypeID.CE,
            ConstructTypeID.DE,
            ConstructTypeID.FE,
            ConstructTypeID.OTHER
        };
        #region Properties

        private IComponentGroupManager ComponentGroupManager
        {
            get { return _componentGroupManager; }
            set { _componentGroupManager = value; }
        }

        public IList<ComponentGroup> ComponentGroupList
        {
            get { return _componentGroupList; }
            private set 
            { 
                _componentGroupList = value;
            }
        }

        /// <summary>
        /// Set to true after a successful confirm and to false on cancel or a missing group; the
        /// change notification lets the view react.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set
            {
                _dialogResult = value;
                RaisePropertyChanged(() => this.DialogResult);
            }
        }

        public ComponentGroup SelectedComponentGroup
        {
            get { return _selectedComponentGroup; }
            set
            {
                _selectedComponentGroup = value;
                RaisePropertyChanged(() => this.SelectedComponentGroup);
            }
        }

        public ObservableCollection<CategoryItem> CategoryItemList
        {
            get { return _categoryItemList; }
            set
            {
                _categoryItemList = value;
                RaisePropertyChanged(() => this.CategoryItemList);
            }
        }

        public CategoryItem SelectedCategoryItem
        {
            get { return _selectedCategoryItem; }
            set
            {
                _selectedCategoryItem = value;
                RaisePropertyChanged(() => this.SelectedCategoryItem);
            }
        }

        public ICommand ConfirmCommand
        {
            get
            {
                // The command is created on the first read and the same instance is returned
                // afterwards.
                if (this._confirmCommand == null)
                    this._confirmCommand = new DelegateCommand(() =>
                    {
                        // A missing category only produces a message and execution goes on;
                        // componentType then keeps its OTHER default further down.
                        if (SelectedCategoryItem == null)
                        {
                            App.UpdateInfo(string.Format("请选择构配件信息{0}",
                                SelectedCategoryItem == null ? "" : SelectedCategoryItem.Code));
                        }
                        // The lookup runs against ComponentGroupList as filled by Initilize, and
                        // the group found here is the object that is edited and saved.
                        ComponentGroup group = ComponentGroupList.FirstOrDefault(o => o.ComponentGroupID == SelectedComponentGroup.ComponentGroupID);
                        if (group == null)
                        {
                            App.UpdateInfo(string.Format("构件组{0}不存在，请重试",
                                SelectedCategoryItem == null ? "" : SelectedCategoryItem.Code));
                            DialogResult = false;
                            return;
                        }
                        // The found group gets a new list that holds the selected group's
                        // components.
                        group.Components = new List<RevitComponent>(SelectedComponentGroup.Components);

                        ComponentType componentType = ComponentType.OTHER;
                        if (SelectedCategoryItem != null)
                        {
                            componentType = SelectedCategoryItem.ComponentId;
                        }
                            // For example, AE is at index 5, so the result is
                            // ConstructTypeIDList[5], which is ConstructTypeID.AE. A type missing
                            // from ComponentTypeList gives -1, and the entry at index 10 is used
                            // instead.
                            var typecode = this.ComponentTypeList.IndexOf(componentType);
                            group.ConstructTypeID = this.ConstructTypeIDList[typecode > -1 ? typecode : 10];

                            LogUtil.Debug(this.GetType().Name + " :: ComponentGroupManager :: EditComponentGroup");
                        // The group is saved before DialogResult reports success, so an exception
                        // thrown here leaves the dialog result unset.
                        ComponentGroupManager.EditComponentGroup(group);

                        DialogResult = true;
                    });
                return this._confirmCommand;
            }
            private set { _confirmCommand = value; }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this._cancelCommand == null)
                    this._cancelCommand = new DelegateCommand(() =>
                    {
                        DialogResult = false;
                    });
                return this._cancelCommand;
            }
            private set { _cancelCommand = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// MEF supplies the group manager. The constructor only stores it, and all data loading
        /// happens in Initilize.
        /// </summary>
        [ImportingConstructor]
        public SetCategoryViewModel(IComponentGroupManager componentGroupManager)
        {
            _componentGroupManager = componentGroupManager;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Outside city mode only groups with a non-null UnitPrice are offered. City mode offers
        /// every group and passes the flag on to CategoryManager to choose the category items.
        /// </summary>
        public void Initilize(CategoryItem initialValue, bool isCityMode = false)
        {
            if (!isCityMode)
            {
                ComponentGroupList = ComponentGroupManager.GetComponentGroups().Where(o => o.UnitPrice != null).ToList();
            }
            else
            {
                ComponentGroupList = ComponentGroupManager.GetComponentGroups().ToList();
            }
            CategoryItemList = new ObservableCollection<CategoryItem>(CategoryManager.GetCategoryItems(isCityMode));
            if (initialValue == null)
            {
                this.SelectedCategoryItem = CategoryItemList.FirstOrDefault();
            }
            else
            {
                // Matches by Code rather than by reference. If no item has that code,
                // SelectedCategoryItem becomes null.
                this.SelectedCategoryItem = CategoryItemList.FirstOrDefault(o => o.Code == initialValue.Code);
            }

            // Picks the group whose ID string equals the current element's group ID and falls back
            // to the first group. The result is null when the list is empty.
            SelectedComponentGroup = ComponentGroupList.FirstOrDefault(o => o.ComponentGroupID.ToString() == CategoryManager.GetCurrentElementGroupID()) ?? ComponentGroupList.FirstOrDefault();
        }
        #endregion
    }
}
