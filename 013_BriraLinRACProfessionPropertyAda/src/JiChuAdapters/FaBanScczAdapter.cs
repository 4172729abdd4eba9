/*
 * Declares an IProfessionPropertyAdapter export for component type FBJL with no members, so it
 * inherits all logic from BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// The key SCCZ is the value that distinguishes this export, and NonShared keeps one instance
    /// from being shared across imports.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "SCCZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanScczAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    
}
