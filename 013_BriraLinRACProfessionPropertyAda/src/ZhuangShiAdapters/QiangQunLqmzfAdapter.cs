/*
 * Declares an empty adapter for the QiangQun "LqunZf" variant, leaving all profession-property
 * work to BasePropAdapter.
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
    /// The key "LqunZf" differs from the neighbouring "LqunZ" key only in its final letter, so the
    /// two must not be swapped.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "LqunZf")]
    public class QiangQunLqmzfAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
