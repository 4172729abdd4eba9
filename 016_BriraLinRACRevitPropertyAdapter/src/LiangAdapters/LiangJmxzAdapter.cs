/*
 * An empty adapter class that exports BasePropAdapter as an IRevitPropertyAdapter keyed
 * ComponentType.Liang and "JMXZ". It is created anew for each MEF import under the NonShared
 * policy.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangJmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
