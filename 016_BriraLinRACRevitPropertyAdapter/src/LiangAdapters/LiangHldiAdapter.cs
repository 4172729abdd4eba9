/*
 * Computes the HLDI property of Liang components in category C50015 by combining the "保护层厚度" and
 * "地梁宽度" values into one scaled number.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "HLDI"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangHldiAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50015")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            double width = this.ci(f, "地梁宽度");
            // The ca value counts twice and 0.01 is added before both factors apply, so ca 25 and
            // width 300 give (50 + 300 + 0.01) × 0.9523809523809526 × 0.01 ≈ 3.3334.
            prop.Value = (this.ca(f, "保护层厚度") * 2 + width + 0.01) * 0.9523809523809526 * 0.01;
            return prop;

        }
    }
}
