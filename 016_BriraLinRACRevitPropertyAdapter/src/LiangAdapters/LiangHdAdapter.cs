/*
 * Supplies the Hd property of Liang components from the ck result for the "混凝土强度等级" parameter,
 * scaled by 0.001, for elements in category C50015.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.RevitPropertyAdapter;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "Hd"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangHdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50015")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            // Example: a ck result of 30 is stored as 0.03, and a zero result gives 0.
            prop.Value = this.ck(f, "混凝土强度等级") * 0.001;
            return prop;

        }

    }




}
