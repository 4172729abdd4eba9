/*
 * Exports an adapter for ComponentType.MenChaung under key "MC". It reuses HoleCommonAdapter
 * unchanged, with a new instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 门窗面厚度适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MenChaung, "MC")]
    public class MenMcAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// Hides the HoleCommonAdapter method and forwards to it, so the base result comes back
        /// unchanged.
        /// </summary>
        public new TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

    }
}
