/*
 * Reports a custom point's distance from ground by finding the element in the shared
 * TranConstants.PointCollection. It is exported for ComponentType.ZiDingYiDian under key "DGD",
 * and the collection must already hold an entry for the element's id.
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
    /// 自定义的点到地高度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiDian, "DGD")]
    public class ZiDingYiDianDgdDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Each key is compared with IsEqual, so the first matching entry wins. With no match,
            // PropertyValue is null. The number is formatted with the current culture.
            return new TranslateProperty
            {
                ComponentName = f.Name,
                PropertyName = TranConstants.DGD,
                PropertyValue = TranConstants.PointCollection.FirstOrDefault(o => o.Key.IsEqual(f.Id))?.Value.DistanceFromGround.ToString(),
                ShowName = "自定义的点到地高度"
            };
        }
    }
}
