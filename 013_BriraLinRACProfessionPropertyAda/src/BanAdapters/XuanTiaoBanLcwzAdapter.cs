/*
 * Exports an empty adapter for the XuanTiaoBan component type under the key "LCWZ", with all logic
 * inherited from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// NonShared means MEF builds a separate instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, "LCWZ")]
    public class XuanTiaoBanLcwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
