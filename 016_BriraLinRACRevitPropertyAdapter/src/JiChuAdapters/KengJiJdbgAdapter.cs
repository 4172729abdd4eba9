/*
 * Reports jDBG as the largest Y coordinate among the points of an element's top face, found
 * through the shared GetTopFace helper. An element without a top face gets a property set with no
 * jDBG entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

using BuiltInCategory = BriraLin.RvtWrapper.Core.DB.BuiltInCategory;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// 坑基-坑基底高程属性获取
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Others, "jDBG")]
    public class KengJiJdbgAdapter : JiChuCommonAdapter, IRevitPropertyAdapter
    {
        #region 属性的获取
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns>返回属性列表</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            TranslateProperty prop = new TranslateProperty();
            IFace topFace = GetTopFace(f);
            if (topFace != null)
            {
                List<XYZ> topPoints = topFace.GetPoints();
                // Max throws InvalidOperationException if the face yields no points.
                double topValue = topPoints.Max(p => p.Y);
                // Magnitudes below NumPrecision are snapped to 0, so a tiny leftover near zero is
                // written as an exact zero.
                if (Math.Abs(topValue) < NumPrecision)
                    topValue = 0;
                Set(prop, ParamGroup.BaseProps, PName.jDBG, topValue);
            }
            return prop;
        }
        #endregion
    }
}
