/*
 * An empty subclass that exports BasePropAdapter as an IRevitPropertyAdapter tagged
 * ComponentType.AnLiang and "PMXZ". NonShared gives each import its own fresh instance rather than
 * a shared one.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.AnLiang, "PMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangJPmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
