/*
 * Registers the inherited BasePropAdapter logic as an IRevitPropertyAdapter under
 * ComponentType.Liang and "H". No state is shared between consumers, because NonShared yields a
 * new instance per import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "H")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LiangHAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
