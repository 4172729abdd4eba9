using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas
{
    /// <summary>
    /// The mapping the combine-mapping window offers: the current project's mapping plan (its
    /// mapping items: a source category matched to a component type and construct type), by category.
    /// </summary>
    public static class MappingXMLLoader
    {
        /// <summary>
        /// Every category item the plan maps to, once each.
        /// </summary>
        public static List<CategoryItem> ParseConvertCategoryXml()
        {
            return GetDefaultMappingConfigs().SelectMany(c => c.ConstructItems).Select(ToCategoryItem)
                .GroupBy(i => new { i.ComponentId, i.ConstructTypeID }).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// One entry per source category of the plan's items, with the construct items they map to.
        /// </summary>
        public static List<DefaultMappingItemConfig> GetDefaultMappingConfigs()
        {
            var configs = new List<DefaultMappingItemConfig>();
            foreach (var items in MappingItems().Where(i => i.GclMatchItem != null).GroupBy(i => i.SourceBuiltInCategoryName))
            {
                BuiltInCategory category;
                if (!Enum.TryParse(items.Key, out category))
                {
                    continue;
                }
                configs.Add(new DefaultMappingItemConfig
                {
                    BuiltInCategory = category,
                    ConstructItems = items.Select(i => new ConstructItem
                    {
                        ConstructName = i.GclMatchItem.ItemName,
                        ComponentId = i.GclMatchItem.ComponentId,
                        ConstructTypeId = i.GclMatchItem.ConstructTypeId
                    }).ToList()
                });
            }
            return configs;
        }

        /// <summary>
        /// The category items of the entry of the given id.
        /// </summary>
        public static IList<T> GetChildCategorysByMappingId<T>(BuiltInCategory id) where T : CategoryItem
        {
            var config = GetDefaultMappingConfigs().FirstOrDefault(c => c.id == id);
            return config == null ? new List<T>() : config.ConstructItems.Select(ToCategoryItem).OfType<T>().ToList();
        }

        private static CategoryItem ToCategoryItem(ConstructItem item)
        {
            return new CategoryItem { ItemName = item.ConstructName, ComponentId = item.ComponentId, ConstructTypeID = item.ConstructTypeId };
        }

        private static IEnumerable<MappingItem> MappingItems()
        {
            var container = MefContainer.Container;
            var model = container == null ? null : container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (model == null || model.ModelMappingData == null || model.ModelMappingData.ComponentMappingRule == null)
            {
                return Enumerable.Empty<MappingItem>();
            }
            return model.ModelMappingData.ComponentMappingRule.AllMappingItems;
        }
    }
}
