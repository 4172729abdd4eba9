/*
 * Makes BasePropAdapter available, without additions, as an IRevitPropertyAdapter keyed
 * ComponentType.Liang and "PMXZ". Because of NonShared creation, no two imports of it receive the
 * same instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "PMXZ")]
    public class LiangPmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
