    /*
     * Declares an IProfessionPropertyAdapter whose body is empty, so any property handling it
     * performs is exactly what BasePropAdapter provides.
     */
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// Exported with component type MBLJ and key DCK; the class body adds nothing beyond this
    /// metadata.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), Core.DB.Component.Types.ComponentType.MBLJ, "DCK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DianCengDckAdapter : BasePropAdapter, Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
	}
}
