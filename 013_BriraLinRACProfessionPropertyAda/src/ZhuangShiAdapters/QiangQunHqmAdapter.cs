/*
 * Declares a memberless adapter, so lookups for the QiangQun "Hqun" variant are served entirely by
 * BasePropAdapter.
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
    /// The key "Hqun" is written as shown and does not repeat the class name's spelling.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "Hqun")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunHqmAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
