/*
 * Exposes BasePropAdapter's behavior unchanged as an IRevitPropertyAdapter export tagged with
 * ComponentType.AnLiang and "B". NonShared makes MEF create a new instance for every import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.AnLiang, "B")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangBAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
