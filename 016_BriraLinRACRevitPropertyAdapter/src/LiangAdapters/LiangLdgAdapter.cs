/*
 * Exposes BasePropAdapter, with nothing overridden, as an IRevitPropertyAdapter tagged
 * ComponentType.Liang and "LDG". The NonShared policy means each import gets its own instance
 * rather than a shared one.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Liang, "LDG")]
    public class LiangLdgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
