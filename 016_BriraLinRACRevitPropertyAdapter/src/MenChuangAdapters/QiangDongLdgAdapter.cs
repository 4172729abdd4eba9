/*
 * Supplies the "LDG" property for wall-hole components. GetComponentProp only forwards the element
 * to the inherited GetLdg helper, and NonShared creation gives each import its own instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 墙洞 中心线高度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.WallHole, "LDG")]
    public class QiangDongLdgAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            // The element reaches the helper without a null check of its own.
            return this.GetLdg(f);
        }

        #endregion
    }
}
