/*
 * Reports a custom point's floor height, the Elevation of its entry in
 * TranConstants.PointCollection. It is exported for ComponentType.ZiDingYiDian under key "DIBG",
 * and it depends on that collection being filled before it is called.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.RevitPropertyAdapter.ZiDingYiAdapters
{
    /// <summary>
    /// 自定义点的地板高
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiDian, "DIBG")]
    public class ZiDingYiDianDibgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The entry is found by scanning keys with IsEqual against the element id. A missing
            // entry leaves PropertyValue null rather than "0". The number is formatted with the
            // current culture.
            return new TranslateProperty
            {
                ComponentName = f.Name,
                PropertyName = TranConstants.DIBG,
                PropertyValue = TranConstants.PointCollection.FirstOrDefault(o => o.Key.IsEqual(f.Id))?.Value.Elevation.ToString(),
                ShowName = "点的地板高"
            };
        }
    }
}
