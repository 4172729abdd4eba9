/*
 * Exports this HoleCommonAdapter subclass through MEF as IRevitPropertyAdapter for window
 * components with the key "LDC"; NonShared creation means no instance is shared between imports.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 窗ldc属性处理
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Window, "LDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChuangLdgAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // No value is read from the element; any call, even with null, yields null, so callers
            // must handle a missing TranslateProperty.
            return null;
        }
    }
}
