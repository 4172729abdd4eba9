/*
 * Builds the next sequential component name in the form prefix-level-NNN. The two methods differ
 * only in how the prefix is chosen. Both then look in the cached defines for one with the same
 * code that already has a component named with that prefix and level. They number from that
 * component's stored location value, or start at 001.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Common.Utilities;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Mapping;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Services
{
    /// <summary>
    /// 创建名字
    /// </summary>
    public static class CreateNameHelper
    {
        /// <summary>
        /// 创建名字
        /// </summary>
        public static string CreateDefineName(string defineCode)
        {
            // A null or empty code yields an empty name without touching the cache.
            if (string.IsNullOrEmpty(defineCode))
            {
                return string.Empty;
            }

            var prjDefines = BimApiUtilsHelper.GetDefines(defineCode);
            var defines = prjDefines as ModelDefine;
            string sectionType = defines.GetLocationLinearName();
            foreach (ModelDefine child in defines.List)
            {
                var str = child.ToStringWith(c => c.GetName());
                if (!string.IsNullOrEmpty(str))
                {
                    if (str.Contains("L") || str.Contains("φ"))
                    {
                        // The last child whose text contains L or φ wins, and its first segment
                        // before - or _ becomes the prefix: "L50-3" gives "L50".
                        sectionType = str.Split(new string[] { "-", "_" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    }
                }
            }
            string formatedName = sectionType + "-" + defines.Level.Name + "-";
            var existNameDef = DataCacheHelper.CacheEngine.CacheData.CacheDefines.Where(def =>
            {
                return def.Code == defineCode && def.BimComponents.Any(bim => bim.Name.Contains(formatedName));
            }).FirstOrDefault();
            string finalName = string.Empty;
            if (existNameDef != null)
            {
                // Takes the component whose name sorts last; D3 padding keeps names up to 999 in
                // numeric order.
                var existBim = existNameDef.BimComponents.Where(bim => bim.Name.Contains(formatedName)).OrderBy(bim => bim.Name).Last();
                PropertyMap existMap = existBim.Parameters.PropertyValues.Where(p => p.Name == BimPropertyPackage.Instance.GetName(defines.GetLocationLinearParamterName())).FirstOrDefault();
                string paramValue = existMap?.Value as string;
                if (paramValue == null) paramValue = existMap?.Value?.ToString() ?? "0";
                // The number comes from the stored parameter, not from the name: the value "7-2"
                // gives 7, plus 1, formatted as "008". A missing parameter counts as 0 and gives
                // 001. A non-numeric value, or one beyond the Int16 range, makes Convert.ToInt16
                // throw.
                finalName = formatedName + (Convert.ToInt16(paramValue.Split(new string[] { "-", "_" }, StringSplitOptions.RemoveEmptyEntries)[0]) + 1).ToString("D3");
            }
            else
                finalName = formatedName + "001";

            return finalName;
        }

        public static string GetDefineName(ModelDefine defines)
        {
            string sectionType = defines.GetLocationLinearName();
            foreach (ModelDefine child in defines.List)
            {
                var str = child.ToStringWith(c => c.GetName());

                //判断是否存在直径属性
                if (!string.IsNullOrEmpty(str))
                {
                    // Here the first matching child sets a fixed prefix and stops the scan.
                    if (str.Contains("L") || str.Contains("φ"))
                    {
                        sectionType = "LXBH";
                        break;
                    }
                }
            }

            //判断楼板构件进行定制化修改
            if (defines.Pid == "26898dd2-8bcb-43b8-adbd-f56bf34cc22e")
            {
                sectionType = "LLB";

            }

            // Same numbering as CreateDefineName, keyed by the define's own Code.
            string formatedName = sectionType + "-" + defines.Level.Name + "-";
            var existNameDef = DataCacheHelper.CacheEngine.CacheData.CacheDefines.Where(def =>
            {
                return def.Code == defines.Code && def.BimComponents.Any(bim => bim.Name.Contains(formatedName));
            }).FirstOrDefault();
            string finalName = string.Empty;
            if (existNameDef != null)
            {
                var existBim = existNameDef.BimComponents.Where(bim => bim.Name.Contains(formatedName)).OrderBy(bim => bim.Name).Last();
                PropertyMap existMap = existBim.Parameters.PropertyValues.Where(p => p.Name == BimPropertyPackage.Instance.GetName(defines.GetLocationLinearParamterName())).FirstOrDefault();
                string paramValue = existMap?.Value as string;
                if (paramValue == null) paramValue = existMap?.Value?.ToString() ?? "0";
                finalName = formatedName + (Convert.ToInt16(paramValue.Split(new string[] { "-", "_" }, StringSplitOptions.RemoveEmptyEntries)[0]) + 1).ToString("D3");
            }
            else
                finalName = formatedName + "001";

            return finalName;
        }
    }
}
