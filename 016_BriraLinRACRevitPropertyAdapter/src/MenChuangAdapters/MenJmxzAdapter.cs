/*
 * Exports an adapter for ComponentType.MenChaung under key "JMXZ". It reuses HoleCommonAdapter
 * unchanged, and each import gets a new instance because of the NonShared policy.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper;


namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 门窗（开启性质）适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MenChaung, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MenJmxzAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// Because the interface is re-listed, interface calls resolve to this hiding method, which
        /// just returns the base result.
        /// </summary>
        public new TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

    }
}
