/*
 * Exports an IProfessionPropertyAdapter that inherits everything from BasePropAdapter and
 * overrides nothing.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// Tagged with component type FBJL and key JGLX; NonShared causes a new instance to be created
    /// for each import.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "JGLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanJglxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
	}
}
