/*
 * Exports BasePropAdapter unchanged as an IRevitPropertyAdapter tagged ComponentType.Liang and
 * "B". It has the same key as the AnLiang "B" export, so only the component type tells them apart.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "B")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangBAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
