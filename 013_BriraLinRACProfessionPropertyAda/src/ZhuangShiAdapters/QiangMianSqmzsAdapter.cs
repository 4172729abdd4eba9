/*
 * Declares a memberless adapter, so property lookups for the QiangMian "SQmZs" variant fall
 * through unchanged to BasePropAdapter.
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
    /// NonShared means MEF constructs a separate instance for every import that requests this
    /// adapter.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangMian, "SQmZs")]
    public class QiangMianSqmzsAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
