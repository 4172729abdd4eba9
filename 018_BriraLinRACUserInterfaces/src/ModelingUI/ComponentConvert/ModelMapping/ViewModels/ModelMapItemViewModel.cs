/*
 * Represents one row of a category-mapping list built from a model element. Create collects status
 * entries for the element and its type, reads the family and category names, then gets a default
 * match and the selectable categories from the statically imported CategoryManager and
 * MappingStatusManager helpers. Two setters push changes down to the entries: ModifyTag calls
 * ChangElementsModifyTag and SelectedCategoryItem calls ChangElementsCategory, each with the
 * current ElementsWithStatus list. That list should therefore be filled before either setter runs.
 * SetCategoryItemCommand resets the selection to the option whose Value equals DefaultMatchItem.
 */
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.ExtensionMethods;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using static BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models.CategoryManager;
using static BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models.MappingStatusManager;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    public class ModelMapItemViewModel : NotificationObject
    {
        private readonly IList<ModelMapItemViewModel> _children;

        private string _categoryName;
        private MappingStatus _currentShowStatus = MappingStatus.Unmapped;
        private string _defaultMatchItem;
        private string _elementName;
        private IList<ElementWithStatus> _elementsWithStatus;
        private string _familyName;
        private bool? _isConvert;
        /// <summary>
        /// Starts as Unmapped and has no setter, so only code in this class can change it.
        /// </summary>
        private MappingStatus _mappingStatus = MappingStatus.Unmapped;
        private ModifyTag _modifyTag = ModifyTag.Nochange;
        private ObservableCollection<CategoryItem> _selectableCategoryItems;
        private CategoryItem _selectedCategoryItem;

        private ICommand _setCategoryItemCommand;

        public ModelMapItemViewModel()
        {
            // Assigned through the property so a new instance never has a null list, which Create
            // and Count rely on.
            ElementsWithStatus = new List<ElementWithStatus>();
            _children = new List<ModelMapItemViewModel>();
            SetCategoryItemCommand = new DelegateCommand(OnSetCategoryItemCommand);
        }

        public MappingStatus CurrentShowStatus
        {
            get { return _currentShowStatus; }
            set
            {
                _currentShowStatus = value;
                RaisePropertyChanged(() => CurrentShowStatus);
            }
        }

        public MappingStatus MappingStatus => _mappingStatus;

        public ModifyTag ModifyTag
        {
            get { return _modifyTag; }
            // Every assignment, even one that leaves the tag unchanged, passes the current element
            // list to ChangElementsModifyTag before notifying.
            set
            {
                _modifyTag = value;
                ChangElementsModifyTag(_elementsWithStatus);
                RaisePropertyChanged(() => ModifyTag);
            }
        }

        public IList<ElementWithStatus> ElementsWithStatus
        {
            get { return _elementsWithStatus; }
            set
            {
                _elementsWithStatus = value;
                RaisePropertyChanged(() => ElementsWithStatus);
            }
        }

        public string CategoryName
        {
            get { return _categoryName; }
            set
            {
                _categoryName = value;
                RaisePropertyChanged(() => CategoryName);
            }
        }

        public string FamilyName
        {
            get { return _familyName; }
            set
            {
                _familyName = value;
                RaisePropertyChanged(() => FamilyName);
            }
        }

        /// <summary>
        /// Counts the entries in ElementsWithStatus: one for an element from Create, or two when
        /// its type exists. Adding entries raises no notification for Count.
        /// </summary>
        public int Count => _elementsWithStatus.Count();

        /// <summary>
        ///     图元标识
        /// </summary>
        public string ElementName
        {
            get { return _elementName; }
            set
            {
                _elementName = value;
                RaisePropertyChanged(() => ElementName);
            }
        }

        /// <summary>
        ///     可选项
        /// </summary>
        public ObservableCollection<CategoryItem> SelectableCategoryItems
        {
            get { return _selectableCategoryItems; }
            set
            {
                _selectableCategoryItems = value;
                RaisePropertyChanged(() => SelectableCategoryItems);
            }
        }

        /// <summary>
        ///     已选中选项
        /// </summary>
        public CategoryItem SelectedCategoryItem
        {
            get { return _selectedCategoryItem; }
            // Every assignment, including null, forwards the current element list to
            // ChangElementsCategory.
            set
            {
                _selectedCategoryItem = value;
                ChangElementsCategory(_elementsWithStatus);
                RaisePropertyChanged(() => SelectedCategoryItem);
            }
        }

        public string DefaultMatchItem
        {
            get { return _defaultMatchItem; }
            set
            {
                _defaultMatchItem = value;
                RaisePropertyChanged(() => DefaultMatchItem);
            }
        }

        public bool? IsConvert
        {
            get { return _isConvert; }
            set
            {
                _isConvert = value;
                RaisePropertyChanged(() => IsConvert);
            }
        }

        public ICommand SetCategoryItemCommand
        {
            get { return _setCategoryItemCommand; }
            private set
            {
                _setCategoryItemCommand = value;
                RaisePropertyChanged(() => SetCategoryItemCommand);
            }
        }

        /// <summary>
        /// FirstOrDefault gives null when no option matches DefaultMatchItem, so this command can
        /// clear the selection. SelectableCategoryItems must already be set when it runs.
        /// </summary>
        private void OnSetCategoryItemCommand()
        {
            SelectedCategoryItem = SelectableCategoryItems.FirstOrDefault(i => i.Value == DefaultMatchItem);
        }


        public void AddChild(ModelMapItemViewModel vm)
        {
            _children.Add(vm);
        }

        public static ModelMapItemViewModel Create(IElement element)
        {
            var item = new ModelMapItemViewModel();
            // The element is disposed when this block ends, so everything the item keeps is read
            // from it inside the block.
            using (element)
            {
                item.ElementsWithStatus.Add(new ElementWithStatus(element.ToDTO()));
                item.FamilyName = element.GetElementFamilyName();
                item.CategoryName = element.GetElementCategory();

                //获取所关联的元类型的镜像体信息
                var elementType = element.GetElementType();
                // elementType may be null: using skips disposal for a null value, and the check
                // below skips adding its entry.
                using (elementType)
                {
                    if (!(elementType is null))
                        item.ElementsWithStatus.Add(new ElementWithStatus(elementType.ToDTO()));
                }

                // Set after both status entries exist because the setter hands ElementsWithStatus
                // to ChangElementsModifyTag. A category for which
                // ContainWhereUsedItemInSuitableCategories returns false gets ReMapDefine; any
                // other category gets Nochange.
                item.ModifyTag = !ContainWhereUsedItemInSuitableCategories(item.CategoryName)
                    ? ModifyTag.ReMapDefine
                    : ModifyTag.Nochange;

                item.DefaultMatchItem = GetDefaultMatchItem(item.CategoryName);

                item.SelectableCategoryItems = GetCategoryItems(item.CategoryName);

                // The selection is assigned only when some option matches DefaultMatchItem.
                // Otherwise SelectedCategoryItem stays null and ChangElementsCategory is not
                // called here. The Any test skips null items and values before First looks up the
                // match.
                if (item.SelectableCategoryItems.Any(i => i?.Value != null && i.Value.Equals(item.DefaultMatchItem)))
                    item.SelectedCategoryItem = item.SelectableCategoryItems.First(i => i.Value == item.DefaultMatchItem);
            }

            // Runs after the using block, so it works only from the collected entries once the
            // element and its type have been disposed.
            UpdateMappingStatus(item.ElementsWithStatus);

            return item;
        }
    }
}
