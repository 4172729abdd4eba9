/*
 * A MEF export of IRevitPropertyAdapter for window components keyed "JMXZ", derived from
 * HoleCommonAdapter; because creation is NonShared, each import receives a separate instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 窗jmxz 属性处理
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Window, "JMXZ")]
    public class ChuangJmxzAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Null comes back for every element, null included, so whoever asks this adapter for a
            // property receives no TranslateProperty.
            return null;
        }
    }
}
