/*
 * A MEF part exported as IRevitPropertyAdapter for QiangDongT components keyed "KQFX", derived
 * from HoleCommonAdapter; with NonShared creation, no instance is shared across imports.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 墙洞kqfx属性处理
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDongT, "KQFX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangDongKqfxAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Regardless of which element arrives, or whether it is null, this returns null,
            // leaving callers without a TranslateProperty.
            return null;
        }
    }
}
