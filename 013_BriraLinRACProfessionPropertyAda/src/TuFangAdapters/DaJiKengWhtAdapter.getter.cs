/*
 * Exports a DaJiKeng property adapter keyed "WHT" whose empty body defers every property lookup to
 * BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// With NonShared creation, MEF gives every import of this part its own object.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "WHT")]
    public class DaJiKengWhtAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {


    }
}
