/*
 * Builds the rows of a mapping screen that pairs Revit elements with components, and saves or
 * restores the user's choices. GetMapItemViewModels turns matched elements into
 * ModelMapItemViewModel rows. Each row's component drop-down is filled according to
 * GroupManager.MatchMode before MatchManager sets up its match models. ImportMappingResult and
 * ExportMappingResult move the chosen components between those rows and a mapping file through
 * CommonIoService. Each saved result is keyed by element unique id, match flag and family name.
 * Every method reaches its data through the imported services, so MEF composition must set them
 * before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.LogDictConfig;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;
using BriraLin.RAC.UserInterfaces.Global;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ConversionRules.Singleton;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Service
{
    /// <summary>
    /// NonShared makes MEF create a new service instance for each import rather than sharing one.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ModelMappingService
    {
        #region 公共「字段/属性/索引」

        /// <summary>
        /// Set by MEF through the Import on the property below, like the three other services.
        /// </summary>
        MatchManager _matchManager;
        [Import]
        public MatchManager MatchManager 
        {
            get { return _matchManager; }
            set { _matchManager = value; }
        }

        ICommonIoService _commonIoService;
        [Import]
        public ICommonIoService CommonIoService
        {
            get { return _commonIoService; }
            set { _commonIoService = value; }
        }



        IRevitModelManager _revitModelMgr;
        [Import]
        public IRevitModelManager RevitModelMgr
        {
            get { return _revitModelMgr; }
            set { _revitModelMgr = value; }
        }



        IComponentGroupManager _groupManager;
        [Import]
        public IComponentGroupManager GroupManager
        {
            get { return _groupManager; }
            set { _groupManager = value; }
        }

        IList<ComponentType> _componentTypes;

        #endregion


        #region 方法

        /// <summary>
        /// Keeps every selected element, plus any unselected element that is not marked replaced.
        /// Only unselected, replaced elements are dropped. Each kept element gets a new view model,
        /// filled with defaults before MatchManager runs, so SetupMatchModels sees the drop-down
        /// already populated.
        /// </summary>
        public IList<ModelMapItemViewModel> GetMapItemViewModels(IList<ElementWithStatus> matchedElements)
        {
            var mapItems = matchedElements.Where((elem) =>
            {
                if (elem.IsSelected)
                {
                    return true;
                }

                if (elem.IsReplaced)
                {
                    return false;
                }

                return true;
            }).Select((item) =>
            {
                var modelMapItem = new ModelMapItemViewModel();
                // If the fresh view model already carries a parent category name, that name is
                // written back onto the input element, which changes the caller's data. Otherwise
                // the element's category is copied into both the row and its parent category.
                if (modelMapItem.parentCategory.CategoryName != null)
                {
                    item.Category = modelMapItem.parentCategory.CategoryName;
                }
                else
                {
                    modelMapItem.CategoryName = item.Category;
                    modelMapItem.parentCategory.CategoryName = item.Category;

                }

                GetDefaultMatchItem(modelMapItem, item.Element, item.BuiltInCategory);
                MatchManager.SetupMatchModels(modelMapItem, item.Element, item.BuiltInCategory);

                return modelMapItem;
            }).ToList();

            return mapItems;
        }


        /// <summary>
        /// Keeps the group items whose CategoryId is among the ids configured for the built-in
        /// category. Each becomes a CategoryItem built from the group item's own Id and Name, not
        /// its CategoryId. The result follows the order of AllGroupItems.
        /// </summary>
        private IEnumerable<CategoryItem> GetAllMatchItemByBuiltInCategory(BuiltInCategory category)
        {
            var ids = CommonIoService.LoadIdWithBuiltInCategoryItems(category);
            var items = GroupManager.AllGroupItems.ToList().FindAll((item) =>
            {
                return ids.Contains(item.CategoryId);
            }).Select((groupItem) =>
            {
                var modelMapItem = new CategoryItem
                                       {
                    CategoryName = groupItem.Name,
                    CategoryId = groupItem.Id
                                       };
                return modelMapItem;
            }).ToList();

            return items;
        }

        /// <summary>
        /// Looks up a default item for each configured id, in the order the ids are given. Ids with
        /// no default item are skipped, and a repeated id gives a repeated entry.
        /// </summary>
        private IList<CategoryItem>  GetDefaultGroupItems(BuiltInCategory category)
        {
            var ids = CommonIoService.LoadIdWithBuiltInCategoryItems(category);
            var items = new List<CategoryItem>();
            foreach(var id in ids)
            {
                var item = GroupManager.GetDefaultItemById(id);
                if(item!=null)
                {
                    items.Add(new CategoryItem 
                    { 
                        CategoryId=item.Id, 
                        CategoryName=item.Name ,
                    });
                }
            }
            return items;
        }

        //获取指定的族类型名称命名规则优先级列表
        private void GetDefaultMatchItemByFamilyName(ModelMapItemViewModel item, IElement element, BuiltInCategory builtInCategory)
        {
            // Assumes the config has an entry for builtInCategory. Find returns null when none
            // matches, and the Count access would then throw.
            CategoryConfig categoryConfig = CommonIoService.LoadCategoryConfig();

            var mappingItemConfig = categoryConfig.mappingItemConfigs.Find((c) =>
                                                          {
                                                              return c.builtInCategory == builtInCategory;
                                                          });

            // The first configured name becomes the initial instance name, and an empty list gives
            // "". For names [A, B], MatchInstanceName is A and the priorities are A then B.
            if(mappingItemConfig.matchItemNames.Count!=0)
            {
                item.MatchInstanceName = mappingItemConfig.matchItemNames[0];
            }
            else
            {
                item.MatchInstanceName = "";
            }
            
            item.MatchNamePriorities = mappingItemConfig.matchItemNames;
        }

        //将所有匹配构件放置到默认构件对象的下拉选项中
        private void SetAllMatchItemToTheItem(ModelMapItemViewModel item, BuiltInCategory category)
        {
            // Replaces the drop-down list but leaves the row's selected CategoryItem as it was.
            item.CategoryItems = GetAllMatchItemByBuiltInCategory(category).ToList();
        }

        //将配置文件中默认构建选项放入默认构件对象的下拉选项中，并且默认选中第一个
        private void SetDefaultGroupItem(ModelMapItemViewModel item, BuiltInCategory category)
        {
            item.CategoryItems = GetDefaultGroupItems(category);

            //默认选中第一个
            if(item.CategoryItems.Count!=0)
            {
                // With an empty list, no item is selected and CategoryItem keeps its previous
                // value.
                item.CategoryItem = item.CategoryItems[0];
            }
        }


        public void GetDefaultMatchItem(ModelMapItemViewModel modelMapItem, IElement element, BuiltInCategory builtInCategory)
        {

            // Any mode other than AllMatch, including unknown values, gets the configured default
            // items. Only AllMatch offers every matching group item and also sets the family-name
            // priorities.
            switch (GroupManager.MatchMode)
            {
                case MatchItemMode.Default:
                    SetDefaultGroupItem(modelMapItem, builtInCategory);
                    break;
                case MatchItemMode.AllMatch:
                    SetAllMatchItemToTheItem(modelMapItem, builtInCategory);
                    GetDefaultMatchItemByFamilyName(modelMapItem, element, builtInCategory);
                    break;
                default:
                    SetDefaultGroupItem(modelMapItem, builtInCategory);
                    break;
            }


        }


        public void ImportMappingResult(string importFileName, IList<ModelMapItemViewModel> modelMapItems)
        {
            // Must run first, because the lookup below reads CommonIoService.ComponentMapping,
            // which this call loads.
            CommonIoService.LoadComponentMapping(importFileName);

            var mappingItems = modelMapItems.Select((item) =>
            {
                // A saved result matches when the unique id and family name are equal and the
                // flags are equal, allowing a leading "+" on either side. For example, a stored
                // "+X" matches a MatchFlag of X. The first match wins, and rows with no match are
                // left out.
                var mappingItem = CommonIoService.ComponentMapping.mappingResultItemCollection.Find((mappingCache) =>
                {
                    return mappingCache.uniqueId == item.revitEelement.Element.UniqueId
                        && (mappingCache.flag == item.MatchFlag.ToString() 
                        || mappingCache.flag == "+" + item.MatchFlag.ToString()
                        || "+" + mappingCache.flag == item.MatchFlag.ToString())
                        && mappingCache.familyName == item.MatchFamilyName;
                });

                return new { modelMapItem = item, mappingItem = mappingItem };
            }).Where((mapItem) =>
            {
                return mapItem.mappingItem != null;
            }).ToList();

            


            // One fresh list, with the placeholder at index 0, becomes the shared drop-down source
            // for every row.
            var categoryItems = GetAllCategoryItems();

            mappingItems.ForEach((item) =>
            {
                // The selected item is taken from the shared list itself, so the selection refers
                // to an entry in the row's drop-down.
                var categoryItem = categoryItems.FirstOrDefault((i) => { return i.CategoryId == item.mappingItem.componentId; });
                item.modelMapItem.CategoryItem = categoryItem;

                //新建的构件
                if (categoryItem == null)
                {
                    // A component id missing from the current types gets a new entry built from
                    // the file's id and name. It is added to the shared list so other rows can
                    // choose it too.
                    var newItem = new CategoryItem();
                    newItem.CategoryName = item.mappingItem.componentName;
                    newItem.CategoryId = item.mappingItem.componentId;

                    categoryItems.Add(newItem);

                    item.modelMapItem.CategoryItem = newItem;
                    item.modelMapItem.CategoryItems.Add(newItem);
                }
            });

            // Every row, matched or not, ends up pointing at the same list instance. An entry
            // added later through one row shows up in all of them.
            modelMapItems.ToList().ForEach((item) =>
            {
                item.CategoryItems = categoryItems;
            });
        }

        public void ExportMappingResult(string exportFileName, IList<ModelMapItemViewModel> modelMapItems)
        {
            // Export writes the same three keys that import matches on: unique id, flag and family
            // name. It also writes the first plain family instance's integer id, which import does
            // not read.
            var mappingItems = modelMapItems.Select((item) =>
            {
                var mappingItem = new ComponentMappingResultItem();

                mappingItem.familyName = item.MatchFamilyName;
                mappingItem.uniqueId = item.revitEelement.Element.UniqueId;

                var elements = item.revitEelement.Element.CreatePlainFamilyInstanceCache();
                // An element with no plain family instance is left out of the file.
                if (elements.Length >= 1)
                    mappingItem.elementId = elements[0].ID.IntegerValue.ToString();
                else
                    return null;

                // Items with no selected CategoryItem are left out of the export.
                if (item.CategoryItem == null)
                    return null;
                // Selecting the "--请选择--" placeholder is not null, so such a row is exported with
                // the placeholder's name and unset id.
                mappingItem.componentId = item.CategoryItem.CategoryId;
                mappingItem.componentName = item.CategoryItem.CategoryName;

                mappingItem.flag = item.MatchFlag.ToString();

                return mappingItem;
            }).Where((mapItem) =>
            {
                return mapItem != null;
            }).ToList();

            var mappingCache = new ComponentMappingCache();
            mappingCache.mappingResultItemCollection = mappingItems;

            CommonIoService.SaveMapping(exportFileName, mappingCache);
        }

        private IList<CategoryItem> GetAllCategoryItems()
        {
            // Only component types of kind OBJ are offered. Each call builds a new list.
            var items = GroupManager.ComponentTypes.Where((componentType) =>
            {
                return componentType.Type == ComponentTypeID.OBJ;
            }).Select((type) =>
            {
                var item = new CategoryItem()
                {
                    CategoryName = type.Name,
                    CategoryId = type.Id
                };
                return item;
            }).ToList();

            // The placeholder has a name but no CategoryId.
            items.Insert(0, new CategoryItem { CategoryName = "--请选择--" });

            return items;
        }

        private IList<ComponentType> GetComponentTypeByCategory(string category)
        {
            // Matches StructTypeClassName to the given string by exact, case-sensitive equality.
            var componentTypes = GroupManager.ComponentTypes.Where((className) =>
            {
                return className.StructTypeClassName == category;
            }).ToList();

            return componentTypes;
        }
        #endregion
    }
}
