/*
 * Answers the "SHXS" query for prefab lintels with a yes/no text from the inherited IsCut test.
 * Null elements and elements containing a rectification hole are filtered out first.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 预制过梁是否斜切
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.PrefabLintel, "SHXS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangShxsAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            // A null element returns here, before the hole check or IsCut can see it.
            if (null == f)
                return null;

            if (this.IsContainsRectificationHole(f))
            {
                return null;
            }

            //取面积差值
            var result = new TranslateProperty();

            // The property is named with the SHXQ constant.
            result.Name = PropertyTranslateConst.LinedrawingComponentProp.SHXQ;

            // An IsCut result of true gives the YES constant and false gives NO; no numeric Value
            // is set.
            result.Text = IsCut(f) ? PropertyTranslateConst.WindowAndDoorComponentPropItem.YES : PropertyTranslateConst.WindowAndDoorComponentPropItem.NO;

            return result;
        }

        #endregion
    }
}
