/*
 * Supplies the B property of QuanLiang components as the ci result for "主梁宽度" on elements of
 * category C50017, and null for any other element.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QuanLiang, "B"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangBAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50017")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            // No unit factor is applied here, so the Value is in whatever unit ci returns.
            prop.Value = this.ci(f, "主梁宽度");
            return prop;
        }

    }




}
