/*
 * Registers this HoleCommonAdapter subclass with MEF as IRevitPropertyAdapter for QiangDongT
 * components under the key "E"; the NonShared policy creates a new instance for every import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 墙洞E属性处理
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDongT, "E")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangDongEAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The returned value is null for any element passed in, null included, so no
            // TranslateProperty is ever produced here.
            return null;
        }
    }
}
