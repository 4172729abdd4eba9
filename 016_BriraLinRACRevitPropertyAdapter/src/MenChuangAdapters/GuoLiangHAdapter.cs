/*
 * Registers this BasePropAdapter subclass with MEF as IRevitPropertyAdapter for GuoLiang
 * components keyed "H"; with NonShared creation, each import gets a separate object.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 过梁H属性处理
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.GuoLiang, "H")]
    public class GuoLiangHAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The result does not depend on the element: any input, even null, produces null
            // rather than a TranslateProperty.
            return null;
        }
    }
}
