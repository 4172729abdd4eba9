/*
 * Reports a custom point's name, the PointName of its entry in TranConstants.PointCollection. It
 * is exported for ComponentType.ZiDingYiDian under key "MC", and it relies on that collection
 * already holding the element's id.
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
    /// 自定义点的名称
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiDian, "MC")]
    public class ZiDingYiDianMcAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // PointName is passed through as it is, with no conversion. A missing entry, found by
            // the first IsEqual match on the key, leaves PropertyValue null.
            return new TranslateProperty
            {
                ComponentName = f.Name,
                PropertyName = TranConstants.MC,
                PropertyValue = TranConstants.PointCollection.FirstOrDefault(o => o.Key.IsEqual(f.Id))?.Value.PointName,
                ShowName = "点的名称"
            };
        }
    }
}
