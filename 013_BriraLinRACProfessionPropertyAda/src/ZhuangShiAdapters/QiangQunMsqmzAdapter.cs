/*
 * Declares a memberless adapter, so property results for the QiangQun "MSqunZ" variant come
 * straight from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// The export binds this class to the IProfessionPropertyAdapter contract under QiangQun with
    /// key "MSqunZ".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "MSqunZ")]
    public class QiangQunMsqmzAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
