/*
 * Supplies the DBG property for DiLiang components by putting the value ci returns for the "板厚"
 * parameter of a qualifying element into a TranslateProperty.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.DiLiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiLiang, "DBG"), PartCreationPolicy(CreationPolicy.NonShared)]
    internal class DiLiangDbgAdapter : BriraLin.RAC.RevitPropertyAdapter.BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Elements outside category C50049 get null instead of a property object, so callers
            // must handle a null result.
            if (!ElemHelper.IsElementInRightCategory(f, "C50049")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            prop.Value = this.ci(f, "板厚");
            return prop;
        }
    }
}
