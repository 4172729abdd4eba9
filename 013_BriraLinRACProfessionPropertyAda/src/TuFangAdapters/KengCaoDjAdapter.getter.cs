/*
 * Exports a KengCao property adapter keyed "DJ" with an empty body, so BasePropAdapter handles
 * every property lookup.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// MEF builds a separate adapter instance per import under the NonShared policy.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.KengCao, "DJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengCaoDjAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

    }
}
