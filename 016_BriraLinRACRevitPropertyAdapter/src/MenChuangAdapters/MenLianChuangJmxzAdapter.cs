/*
 * Exports an adapter for ComponentType.MenLianChaung under key "JMXZ", mirroring the MenChaung
 * adapter with that key. All translation logic is inherited from HoleCommonAdapter.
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
    /// 门连窗（开启性质）适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MenLianChaung, "JMXZ")]
    public class MenLianChuangJmxzAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {

        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// Forwards to the hidden HoleCommonAdapter method, so interface calls give the same
        /// TranslateProperty as a direct base call.
        /// </summary>
        public new TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

        #endregion
    }
}
