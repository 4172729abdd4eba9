/*
 * Reports the "PBG" property of a prefab lintel as the Camera Top value. A null element, an
 * element containing a rectification hole, or one without a Camera produces null; otherwise a
 * property is always returned.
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
    /// 预制过梁顶高度
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.PrefabLintel, "PBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// 顶部高度
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (null == f)
                return null;

            // This check comes first, so no Camera lookup happens for rejected elements.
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

            result.Name = PropertyTranslateConst.LinedrawingComponentProp.PBG;

            // Only Top is used. With Top 3.0 and Bottom 2.8, this adapter gives 3.0, the "DGD"
            // adapter gives 2.8 and the "H" adapter gives 0.2.
            result.Value = camera.Top;

            return result;
        }

        #endregion
    }
}
