/*
 * Supplies the PBG property of QuanLiang components as the unscaled ci result for "板厚", returning
 * null for elements outside category C50017.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QuanLiang, "PBG"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50017")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            // An element whose "板厚" ci result is 150 gets a Value of 150.
            prop.Value = this.ci(f, "板厚");
            return prop;
        }

    }




}
