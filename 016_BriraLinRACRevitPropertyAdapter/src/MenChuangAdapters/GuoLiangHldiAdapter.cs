/*
 * Exports an adapter for ComponentType.MenChuangGuoLiangHld under key "DGD". The same key is also
 * used with other component types, so only the type and key together single out this adapter.
 * Translation is done entirely by BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.RevitPropertyAdapter;


namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 门窗过梁和恒地适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MenChuangGuoLiangHld, "DGD")]
    public class GuoLiangHldiAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员
        /// <summary>
        /// Hides the base member and forwards to it, so the result is exactly the base translation.
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            return base.GetComponentProp(f);
        }

        #endregion
    }
}
