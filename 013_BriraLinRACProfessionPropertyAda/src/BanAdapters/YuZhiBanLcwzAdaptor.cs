/*
 * Exports an empty adapter for the YuZhiBan component type under the key "LCWZ", with behaviour
 * inherited from BasePropAdapter.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// It shares the "LCWZ" key with XuanTiaoBanLcwzAdapter but is exported under YuZhiBan instead,
    /// and NonShared gives each import a new instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.YuZhiBan, new object[] { "LCWZ" })]
    public class YuZhiBanLcwzAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
