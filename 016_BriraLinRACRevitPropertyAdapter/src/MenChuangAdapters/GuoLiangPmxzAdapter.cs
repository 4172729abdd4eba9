/*
 * A MEF export of IRevitPropertyAdapter for GuoLiang components keyed "PMXZ", extending
 * BasePropAdapter; because the policy is NonShared, each import is served by its own object.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 过梁pmxz属性处理
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.GuoLiang, "PMXZ")]
    public class GuoLiangPmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Nothing from the element is used; each call, with any element or null, returns null
            // in place of a TranslateProperty.
            return null;
        }
    }
}
