/*
 * Reads the structural top elevation of a stratum element and returns it as the single property
 * TPD in the base group, for the export keyed "TPD". Under the NonShared policy MEF builds a new
 * adapter for each import.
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
    /// 坑基层-总包-工程桩设计桩顶标高
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiCeng, "TPD")]
    public class DianCengTpdAdapter : BasePropAdapter, IRevitPropertyAdapter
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

            // The lookup list names only the top-elevation parameter.
            double topElevation = GetBuiltValueDouble(f, new List<BuiltInParameter> { BuiltInParameter.STRUCTURAL_ELEVATION_AT_TOP });

             // TPD is the one entry the returned set holds.
             Set(prop, ParamGroup.BaseProps, PName.TPD, topElevation);
			 
            return prop;
        }
        #endregion
    }
}
