/*
 * An empty BasePropAdapter subclass, exported through MEF as an IProfessionPropertyAdapter, so
 * every member it exposes is inherited unchanged.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// Carries component type MBLJ and key MBCZ, and NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), Core.DB.Component.Types.ComponentType.MBLJ, "MBCZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DianCengMbczAdapter : BasePropAdapter, Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
    }
    
}
