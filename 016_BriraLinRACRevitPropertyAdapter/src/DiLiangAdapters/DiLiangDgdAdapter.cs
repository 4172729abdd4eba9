/*
 * Produces the DGD property of DiLiang components, holding the value ci returns for "板厚" on
 * elements of category C50049.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.DiLiangAdapters
{
    /// <summary>
    /// With the NonShared policy, MEF creates a separate adapter instance for each import rather
    /// than sharing one.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.DiLiang, "DGD"), PartCreationPolicy(CreationPolicy.NonShared)]
    internal class DiLiangDgdAdapter : BriraLin.RAC.RevitPropertyAdapter.BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50049")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            prop.Value = this.ci(f, "板厚");
            return prop;
        }
    }
}
