/*
 * Maps the DIGD property of DiLiang components to the "板厚" value returned by ci, for elements in
 * category C50049 only.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.DiLiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiLiang, "DIGD"), PartCreationPolicy(CreationPolicy.NonShared)]
    internal class DiLiangDigdAdapter : BriraLin.RAC.RevitPropertyAdapter.BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50049")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            // The value is stored as returned, with no unit scaling, unlike the 0.01 or 0.001
            // factors applied by the Liang adapters.
            prop.Value = this.ci(f, "板厚");
            return prop;
        }
    }
}
