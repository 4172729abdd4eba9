/*
 * Exports a DaJiKeng property adapter under the "CLMC1" key; the class declares no members of its
 * own, so all its behavior comes from BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// MEF builds a separate instance of this adapter for each import because of the NonShared
    /// policy.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "CLMC1")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DaJiKengClmc1Adapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        #region Helper

        #endregion
    }
}
