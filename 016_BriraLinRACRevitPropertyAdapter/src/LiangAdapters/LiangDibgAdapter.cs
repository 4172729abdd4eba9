/*
 * Declares no members and exports BasePropAdapter's behavior as an IRevitPropertyAdapter for
 * ComponentType.Liang with key "DIBG". NonShared makes MEF create a distinct instance for each
 * import.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "DIBG")]
    public class LiangDibgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
