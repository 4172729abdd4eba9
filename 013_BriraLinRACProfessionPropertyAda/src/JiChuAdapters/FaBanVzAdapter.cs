/*
 * An empty BasePropAdapter subclass exported as an IProfessionPropertyAdapter; it overrides
 * nothing.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// NonShared creation, component type FBJL and key VZ are all that this class adds.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "VZ")]
    public class FaBanVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    
}
