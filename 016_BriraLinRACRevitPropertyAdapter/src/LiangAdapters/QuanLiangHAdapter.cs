/*
 * Supplies the H property of QuanLiang components, returning the ci result for "主梁高度" unscaled for
 * elements in category C50017.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.RevitPropertyAdapter;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// NonShared makes MEF build a fresh adapter for each import, so every importer gets its own
    /// instance.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QuanLiang, "H"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangHAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50017")) { return null; }

            TranslateProperty prop = new TranslateProperty();
            prop.Value = this.ci(f, "主梁高度");
            return prop;
        }

    }




}
