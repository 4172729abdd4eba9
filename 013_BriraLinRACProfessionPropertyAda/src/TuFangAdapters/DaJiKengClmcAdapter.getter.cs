/*
 * Exports a DaJiKeng property adapter under the "CLMC" key; since it defines no members, all
 * behavior comes from BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// NonShared makes MEF create a fresh adapter object each time this part is imported.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "CLMC")]
    public class DaJiKengClmcAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        #region Helper

        #endregion
    }
}
