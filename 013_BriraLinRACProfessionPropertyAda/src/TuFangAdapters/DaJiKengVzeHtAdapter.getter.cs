/*
 * Exports a DaJiKeng property adapter under the "VZEHt" key; it declares nothing, so
 * BasePropAdapter supplies all behavior.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// The NonShared policy makes MEF build a new adapter instance for each import.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "VZEHt")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DaJiKengVzeHtAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {


    }
}
