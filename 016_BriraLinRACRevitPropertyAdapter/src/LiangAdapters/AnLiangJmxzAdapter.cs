/*
 * Exports BasePropAdapter's behavior, with nothing added, as an IRevitPropertyAdapter keyed
 * ComponentType.AnLiang and "JMXZ". Under the NonShared creation policy, MEF constructs a separate
 * instance for each import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.AnLiang, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangJmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
