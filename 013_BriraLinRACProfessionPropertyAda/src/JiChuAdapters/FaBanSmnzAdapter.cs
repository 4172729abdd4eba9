/*
 * Marks an empty BasePropAdapter subclass as an IProfessionPropertyAdapter export; no member is
 * overridden.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// The export metadata is component type FBJL and key SMNZ, and instances are not shared across
    /// imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "SMNZ")]
    public class FaBanSmnzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
