/*
 * Supplies the QuanLiang property exported under the key "DGD", copying the ci result for "板厚"
 * from elements in category C50017.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QuanLiang, "DGD"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangBgdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Only category C50017 qualifies here, so a DiLiang element in C50049 gets null from
            // this adapter.
            if (!ElemHelper.IsElementInRightCategory(f, "C50017")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            prop.Value = this.ci(f, "板厚");
            return prop;
        }

    }




}
