/*
 * Exports BasePropAdapter's inherited behavior as an IRevitPropertyAdapter for ComponentType.Liang
 * with key "PBG". The class body is empty, and MEF constructs a fresh instance for every import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "PBG")]
    public class LiangPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
