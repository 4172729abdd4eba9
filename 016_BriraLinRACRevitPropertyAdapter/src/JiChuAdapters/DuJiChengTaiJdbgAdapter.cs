/*
 * Builds the property set for an element exported under ColRebar with key jDBG. A new
 * TranslateProperty bound to the inherited translator receives GM from DuJiChengTaiUtil.GetDBGM,
 * SetDBGJS then writes its own entries into the same object, and that object is returned.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ColRebar, "jDBG")]
    public class DuJiChengTaiJdbgAdapter : JiChuCommonAdapter, IRevitPropertyAdapter
    {
        public Core.DB.Property.TranslateProperty GetComponentProp(IElement f)
        {
            Core.DB.Property.TranslateProperty prop = new Core.DB.Property.TranslateProperty { Translator = base.PropTranslator };

            SetStringValue (prop, DuJiChengTaiUtil.GetDBGM (f), "GM");

            //设置度阶数项
            DuJiChengTaiUtil.SetDBGJS (prop, f);

            return prop;
        }
    }
}
