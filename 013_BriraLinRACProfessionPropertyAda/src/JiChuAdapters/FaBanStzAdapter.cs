/*
 * An empty IProfessionPropertyAdapter implementation whose behaviour comes wholly from
 * BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// NonShared yields a fresh instance per import, and the export carries component type FBJL and
    /// key STZ.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "STZ")]
    public class FaBanStzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    
}
