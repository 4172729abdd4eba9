/*
 * An IProfessionPropertyAdapter with no code of its own; BasePropAdapter supplies every member it
 * exposes.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// NonShared creation, together with the FBJL type and SDZ key, makes up this class's entire
    /// contribution.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "SDZ")]
    public class FaBanSdzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    
}
