/*
 * Reports a custom point's height, the Z of its entry in TranConstants.PointCollection. It is
 * exported for ComponentType.ZiDingYiDian under key "G", and it relies on that collection already
 * holding the element's id.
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
    /// 自定义点的高
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZiDingYiDian, "G")]
    public class ZiDingYiDianGAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Only the first key that IsEqual matches is used. If none matches, PropertyValue is
            // null. The Z value is formatted with the current culture.
            return new TranslateProperty
            {
                ComponentName = f.Name,
                PropertyName = TranConstants.G,
                PropertyValue = TranConstants.PointCollection.FirstOrDefault(o => o.Key.IsEqual(f.Id))?.Value.Z.ToString(),
                ShowName = "点的高"
            };
        }
    }
}
