/*
 * Builds the property set for a stratum (DiCeng) element exported under the key "DCK", reading
 * built-in parameters through the base adapter's helpers. Top elevation goes to DCK, width text to
 * DC and structural comments to DCYSD. DCYG gets a fixed value that ignores the element. Each call
 * fills a new TranslateProperty.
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
    /// 坑基层-地层-地层信息属性获取
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiCeng, "DCK")]
    public class DianCengDckAdapter : BasePropAdapter, IRevitPropertyAdapter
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
        
            bool isinit, isopt;
            isinit = false;
            isopt = false;

            // The helper is given a one-item list, so only the top-elevation parameter feeds DCK.
            double DCK = GetBuiltValueDouble(f, new List<BuiltInParameter> { BuiltInParameter.STRUCTURAL_ELEVATION_AT_TOP });
            if (!isinit)
            {
                Set(prop, ParamGroup.BaseProps, PName.DCK, DCK);
            }
            if (!isopt)
            {
                // Width and comments are read as strings, so DC and DCYSD carry parameter text
                // rather than a converted number.
                string width = GetBuiltValueString(f, new List<BuiltInParameter> { BuiltInParameter.WIDTH });
                string comments = GetBuiltValueString(f, new List<BuiltInParameter> { BuiltInParameter.STRUCTURAL_COMMENTS });
                Set(prop, ParamGroup.BaseProps, PName.DC, width);
                Set(prop, ParamGroup.BaseProps, PName.DCYSD, comments);
                // This is a literal string, not read from the element, so every DCK result carries
                // the same DCYG.
                Set(prop, ParamGroup.BaseProps, PName.DCYG, "-0.2");
            
            }

            return prop;
        }
        #endregion
    }
}
