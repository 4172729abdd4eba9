/*
 * Produces the "B" property of a prefab lintel from the element's Camera bottom value. Three
 * guards return null before any property is built: a null element, an element for which
 * IsContainsRectificationHole is true, and a bottom value that is effectively zero.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 预制过梁底面线
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.PrefabLintel, "B")]
    public class YuZhiGuoLiangBAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            if (null == f)
                return null;

            // Elements reported as containing a rectification hole get no property from this
            // adapter.
            if (this.IsContainsRectificationHole(f))
            {
                return null;
            }

            // The element's bottom and top above its level; an element without a bounding box
            // yields no property.
            var camera = Camera.Of(f);

            if (null == camera)
                return null;

            double value = camera.Bottom;

            // Values within 1e-6 of zero count as no value. A bottom of 0.0000004 returns null,
            // while a bottom of 0.5 yields a property carrying 0.5.
            if (Math.Abs(value) < 0.000001)
            {
                return null;
            }

            var result = new TranslateProperty();

            result.Name = PropertyTranslateConst.LinedrawingComponentProp.B;

            result.Value = value;

            return result;
        }
        #endregion
    }
}
