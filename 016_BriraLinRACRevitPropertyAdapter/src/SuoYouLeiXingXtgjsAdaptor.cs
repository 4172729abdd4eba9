/*
 * Exported for ComponentType.GongVi under key "XTGJS", this adapter returns a fixed "0" for every
 * element. The element contributes only its Name to ComponentName; nothing about its geometry or
 * host is read. NonShared creation gives each import a fresh instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// 洞口底部高程
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.GongVi, "XTGJS")]
    public class SuoYouLeiXingXtgjsAdaptor : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return new TranslateProperty
            {
                ComponentName = f.Name,
                PropertyName = TranConstants.XTGJS,
                PropertyValue = "0",
                ShowName = "洞口底部高程"
            };
        }
    }
}
