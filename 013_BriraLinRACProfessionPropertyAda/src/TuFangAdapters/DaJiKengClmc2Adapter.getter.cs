/*
 * Exports a DaJiKeng property adapter keyed "CLMC2" with an empty body, so every property lookup
 * is handled by BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// With NonShared creation, each MEF import of this part receives its own adapter instance.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "CLMC2")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DaJiKengClmc2Adapter : BasePropAdapter, IProfessionPropertyAdapter
    {

    }
}
