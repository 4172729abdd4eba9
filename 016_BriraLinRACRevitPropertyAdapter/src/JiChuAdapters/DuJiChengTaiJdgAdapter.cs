/*
 * Builds the property set for an element exported under ColRebar with key jDG. GM and DJ both
 * receive the value of DuJiChengTaiUtil.GetDGM, which is called once for each key, and SetDGJS
 * then writes its entries into the same TranslateProperty before it is returned.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ColRebar, "jDG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DuJiChengTaiJdgAdapter : JiChuCommonAdapter, IRevitPropertyAdapter
    {
        public Core.DB.Property.TranslateProperty GetComponentProp(IElement f) {
            Core.DB.Property.TranslateProperty prop = new Core.DB.Property.TranslateProperty { Translator = base.PropTranslator };

            SetStringValue (prop, DuJiChengTaiUtil.GetDGM (f), "GM");

            SetStringValue (prop, DuJiChengTaiUtil.GetDGM (f), "DJ");
            
            //设置度阶数项
            DuJiChengTaiUtil.SetDGJS (prop, f);
            
            return prop;
        }
    }
}
