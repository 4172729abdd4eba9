/*
 * Labels a prefab lintel with a fixed component-class name. After rejecting a null element or one
 * containing a rectification hole, it returns a GJL property whose Text is the LINTEL type-name
 * constant.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 预制过梁构件类
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.PrefabLintel, "GJL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangGjlAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            if (null == f)
                return null;

            if (this.IsContainsRectificationHole(f))
            {
                return null;
            }

            //取名称
            var result = new TranslateProperty();

            result.Name = PropertyTranslateConst.LinedrawingComponentProp.GJL;

            // Only Text is set and no geometry is read, so every element that passes the guards
            // gets the same text.
            result.Text = PropertyTranslateConst.ComponentTypeNameConst.LINTEL;

            return result;
        }

        #endregion
    }
}
