/*
 * A GuoLiang adapter exported through MEF as IRevitPropertyAdapter under the key "JMXZ", derived
 * from BasePropAdapter; the NonShared policy creates one instance per import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 过梁jmxz属性处理
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.GuoLiang, "JMXZ")]
    public class GuoLiangJmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Null is the outcome for every element, null included, so callers of this adapter
            // receive no TranslateProperty and must cope with that.
            return null;
        }
    }
}
