/*
 * Exports a KengCao property adapter keyed "VZEH" with no members, so BasePropAdapter supplies
 * everything it returns.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// NonShared makes MEF create a new instance of this adapter for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.KengCao, "VZEH")]
    public class KengCaoVzehAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

    }
}
