/*
 * Exports a KengCao property adapter under the "JMXZ" key; it defines no members, so all behavior
 * comes from BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// The NonShared policy keeps MEF from sharing one instance of this adapter between imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.KengCao, "JMXZ")]
    public class KengCaoJmxzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

    }
}
