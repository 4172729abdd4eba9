/*
 * Declares an empty adapter for the QiangQun "SqunZf" variant, so BasePropAdapter supplies every
 * property result.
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
    /// The key "SqunZf" differs from "SqunZ" only in its trailing "f", so each key maps to its own
    /// adapter.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "SqunZf")]
    public class QiangQunSqmzfAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
