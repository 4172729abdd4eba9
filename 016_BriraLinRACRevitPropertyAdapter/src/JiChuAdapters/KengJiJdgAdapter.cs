/*
 * Reports jDG as the smallest Y coordinate among the points of an element's top face, found
 * through the shared GetTopFace helper. When no top face is found, the returned set has no jDG
 * entry.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Others, "jDG")]
    public class KengJiJdgAdapter : JiChuCommonAdapter, IRevitPropertyAdapter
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
                // Min throws InvalidOperationException on an empty point list. For Y values 2.0
                // and 5.0, jDG is 2.0.
                double topValue = topPoints.Min(p => p.Y);
                // Values whose magnitude is under NumPrecision become exactly 0.
                if (Math.Abs(topValue) < NumPrecision)
                    topValue = 0;
                Set(prop, ParamGroup.BaseProps, PName.jDG, topValue);
            }
            return prop;
        }
        #endregion
    }
}
