    /*
     * Provides an IProfessionPropertyAdapter export with an empty class body, so its behaviour
     * lives entirely in BasePropAdapter.
     */
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// The key SCBDZ under FBJL is the only value that sets this class apart from BasePropAdapter.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "SCBDZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanScbdzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    
}
