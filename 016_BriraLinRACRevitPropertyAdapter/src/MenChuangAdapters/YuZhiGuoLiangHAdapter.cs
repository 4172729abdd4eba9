/*
 * Reports the "H" property of a prefab lintel as the vertical span of its Camera extent, Top minus
 * Bottom. Null elements, elements containing a rectification hole, and elements with no Camera all
 * yield null.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 预制过梁长
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.PrefabLintel, "H")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangHAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// 长度
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (null == f)
                return null;

            // This is the same hole check the other lintel adapters use, and it runs before any
            // geometry is read.
            if (this.IsContainsRectificationHole(f))
            {
                return null;
            }

            // The element's bottom and top above its level; an element without a bounding box
            // yields no property.
            var camera = Camera.Of(f);

            if (null == camera)
                return null;

            var result = new TranslateProperty();

            result.Name = PropertyTranslateConst.LinedrawingComponentProp.H;

            // For example, Top 3.0 and Bottom 2.8 give 0.2. There is no near-zero filter here, so
            // a flat extent comes back as 0 rather than null.
            result.Value = camera.Top - camera.Bottom;

            return result;
        }

        #endregion
    }
}
