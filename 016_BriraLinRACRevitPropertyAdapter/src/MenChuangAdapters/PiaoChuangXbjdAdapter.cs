/*
 * Supplies the "XBJD" property for bay-window components by handing the element to the inherited
 * GetDownImageBorderProp helper. The NonShared policy gives each import a fresh adapter instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 飘窗细部尽端
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.TheBayWindow, "XBJD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangXbjdAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            // Whatever the helper returns, null included, is passed back untouched.
            return this.GetDownImageBorderProp(f);
        }

        #endregion
    }
}
