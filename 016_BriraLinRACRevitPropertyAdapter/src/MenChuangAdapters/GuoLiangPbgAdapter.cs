/*
 * Exports this BasePropAdapter subclass through MEF as IRevitPropertyAdapter for WallOpen
 * components, not GuoLiang, under the key "PBG"; NonShared creation hands every import a fresh
 * instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 过梁pbg属性处理
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.WallOpen, "PBG")]
    public class GuoLiangPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 公共属性取值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Any element, including null, leads to a null return, so no TranslateProperty comes
            // from this adapter for WallOpen lookups.
            return null;
        }
    }
}
