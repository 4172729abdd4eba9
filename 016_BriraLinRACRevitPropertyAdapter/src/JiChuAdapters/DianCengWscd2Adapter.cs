/*
 * Reads the structural top elevation of a stratum element and returns it as the single property
 * WSCD2 in the base group, for the export keyed "WSCD2". With the NonShared policy each MEF import
 * gets its own adapter instance.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

using BuiltInCategory = BriraLin.RvtWrapper.Core.DB.BuiltInCategory;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// 坑基层-总包-需处理桩顶标高
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiCeng, "WSCD2")]
    public class DianCengWscd2Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region 属性获取
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns>返回属性列表</returns>
        TranslateProperty IRevitPropertyAdapter.GetComponentProp(IElement f)
        {
            TranslateProperty prop = new TranslateProperty();

            // Only the top-elevation built-in parameter is passed to the helper.
            double topElevation = GetBuiltValueDouble(f, new List<BuiltInParameter> { BuiltInParameter.STRUCTURAL_ELEVATION_AT_TOP });

             // This single value is the whole result.
             Set(prop, ParamGroup.BaseProps, PName.WSCD2, topElevation);
			 
            return prop;
        }
        #endregion
    }
}
