/*
 * Adds no members of its own: it exports BasePropAdapter's behavior as an IRevitPropertyAdapter
 * under ComponentType.AnLiang with key "H". MEF builds a new instance per import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.AnLiang, "H")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangHAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
