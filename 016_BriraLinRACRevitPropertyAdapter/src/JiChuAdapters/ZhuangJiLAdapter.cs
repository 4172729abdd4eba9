/*
 * Creates a TranslateProperty bound to the inherited translator for an element exported under Rail
 * with key L. ZhuangJiBaseAdapter.GetComponentProp then fills and returns it, so this adapter adds
 * no keys of its own.
 */
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Rail, "L")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangJiLAdapter : ZhuangJiBaseAdapter, IRevitPropertyAdapter
    {
        public Core.DB.Property.TranslateProperty GetComponentProp(IElement f) {
            Core.DB.Property.TranslateProperty prop = new Core.DB.Property.TranslateProperty { Translator = base.PropTranslator };
            return base.GetComponentProp (f, prop);
        }
    } 
}
