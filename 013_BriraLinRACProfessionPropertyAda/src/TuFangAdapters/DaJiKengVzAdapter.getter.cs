/*
 * Exports a DaJiKeng property adapter keyed "VZ" with an empty body, so BasePropAdapter does all
 * the work.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// MEF constructs a separate instance of this adapter per import because of the NonShared
    /// policy.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "VZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DaJiKengVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {


    }
}
