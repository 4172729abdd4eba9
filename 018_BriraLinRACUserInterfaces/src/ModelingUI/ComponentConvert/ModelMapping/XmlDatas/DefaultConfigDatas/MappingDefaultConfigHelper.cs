using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas
{
    /// <summary>
    /// Looks entries of the default mapping up.
    /// </summary>
    public static class MappingDefaultConfigHelper
    {
        /// <summary>
        /// The entries of the category; with withConstructs, only those that map to some construct.
        /// </summary>
        public static IEnumerable<DefaultMappingItemConfig> GetGategorysByBuiltInCategory(IEnumerable<DefaultMappingItemConfig> configs, BuiltInCategory category, bool withConstructs)
        {
            return configs.Where(c => c.BuiltInCategory == category && (!withConstructs || (c.ConstructItems != null && c.ConstructItems.Count > 0)));
        }
    }
}
