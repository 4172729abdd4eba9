/*
 * Declares a memberless adapter, so the QiangQun "SqunZ" variant relies wholly on BasePropAdapter
 * for property lookups.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// Creation is NonShared, so every import receives its own adapter rather than a cached one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "SqunZ")]
    public class QiangQunSqmzAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
