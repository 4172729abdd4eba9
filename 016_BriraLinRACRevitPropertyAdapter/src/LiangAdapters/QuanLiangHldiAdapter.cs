/*
 * Supplies the HLDI property of QuanLiang components as the ci result for "板厚", without the cover
 * and width formula that LiangHldiAdapter uses for the same key.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QuanLiang, "HLDI"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangHldiAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50017")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            // The value passes through unchanged, so a result of 120 is stored as 120.
            double slabThickness = this.ci(f, "板厚");
            prop.Value = slabThickness;
            return prop;
        }
    }
}
