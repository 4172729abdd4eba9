/*
 * Exports an IProfessionPropertyAdapter for component type HouJiaoDai under key "HVTJZ",
 * inheriting everything from BasePropAdapter. NonShared gives each import a new instance, and
 * attribute order here has no effect.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.HouJiaoDai, "HVTJZ")]
    public class HouJiaoDaiHvtjzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
