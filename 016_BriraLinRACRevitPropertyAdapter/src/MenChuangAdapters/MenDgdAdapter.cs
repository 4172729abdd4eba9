/*
 * Exports an adapter for ComponentType.MenChaung under key "DGD". All work is inherited from
 * HoleCommonAdapter, and NonShared creation gives every import its own instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 门窗底高度适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MenChaung, "DGD")]
    public class MenDgdAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// Hides the HoleCommonAdapter method and forwards to it, so interface calls and base-typed
        /// calls give the same result.
        /// </summary>
        public new TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

        #endregion
    }
}
