/*
 * Exports an adapter for ComponentType.MenLianChaung under key "MC", paired with the MenChaung
 * "MC" adapter. It adds nothing to HoleCommonAdapter and gets a new instance per import.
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
    /// 门连窗面厚度适配器
    /// </summary>
     [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MenLianChaung, "MC")]
    public class MenLianChuangMcAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {

        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// Re-listing the interface maps interface calls to this hiding method, which only forwards
        /// to HoleCommonAdapter.
        /// </summary>
        public new TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

        #endregion
    }
}
