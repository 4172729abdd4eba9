/*
 * Exports a HoleCommonAdapter-based adapter for ComponentType.MenChaung under key "CL", one of
 * several keys on that type. It adds no logic of its own.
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
    /// 门窗材料适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MenChaung, "CL")]
    public class MenClAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// The new modifier hides the HoleCommonAdapter member; re-listing the interface maps
        /// interface calls here, and the call is forwarded unchanged.
        /// </summary>
        public new TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }
    }
}
