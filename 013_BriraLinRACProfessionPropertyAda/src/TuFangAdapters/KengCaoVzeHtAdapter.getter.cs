/*
 * Exports a KengCao property adapter keyed "VZEHt" whose empty body leaves every result to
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
    /// Under NonShared creation MEF constructs a fresh adapter for each import.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.KengCao, "VZEHt")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengCaoVzeHtAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {


    }
}
