/*
 * Supplies the "JMXZ" property for bay-window components by passing the element straight to the
 * inherited JMXZ helper of HoleCommonAdapter. NonShared creation gives every import its own
 * adapter instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.RevitPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// 飘窗建模轮廓
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.TheBayWindow, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangJmxzAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        public TranslateProperty GetComponentProp(IElement f)
        {
            // There is no null check here, so the helper's result, whatever it is, is returned
            // unchanged.
            return this.JMXZ(f);
        }

        #endregion
    }
}
