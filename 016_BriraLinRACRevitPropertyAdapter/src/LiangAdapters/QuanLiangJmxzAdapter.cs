/*
 * Returns a fixed 20.0 as the JMXZ property of QuanLiang components in category C50017, first
 * handing the element and its "成员类型" value to ct.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QuanLiang, "JMXZ"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangJmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            if (!ElemHelper.IsElementInRightCategory(f, "C50017")) { return null; }
            //成员类型
            base.ct(f, this.ci(f, "成员类型") as object);
            TranslateProperty prop = new TranslateProperty();
            prop.Value = 20.0;
            return prop;
        }
    }
}
