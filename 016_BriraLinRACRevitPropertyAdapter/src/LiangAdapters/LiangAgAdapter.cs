/*
 * Supplies the AG property of Liang components: for elements in category C50015 it scales the cj
 * result for "地梁宽度" by 0.01, and returns null otherwise.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.RevitPropertyAdapter;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "AG"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangAgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50015")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            // Scaling example: a cj result of 300 becomes a Value of 3.0.
            prop.Value = this.cj(f, "地梁宽度") * 0.01;
            return prop;

        }

    }




}
