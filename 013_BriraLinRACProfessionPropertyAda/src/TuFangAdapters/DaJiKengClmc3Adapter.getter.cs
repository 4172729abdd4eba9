/*
 * Exports a DaJiKeng property adapter keyed "CLMC3" with an empty body, so BasePropAdapter
 * supplies every result it returns.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// The NonShared policy keeps MEF from reusing one instance of this adapter across imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "CLMC3")]
    public class DaJiKengClmc3Adapter : BasePropAdapter, IProfessionPropertyAdapter
    {

    }
}
