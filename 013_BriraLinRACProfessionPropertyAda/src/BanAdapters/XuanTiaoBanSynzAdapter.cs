/*
 * Exports an empty adapter for the XuanTiaoBan component type keyed "SynZ", with mixed-case
 * spelling, and relies on BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// NonShared means no instance is reused between imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, "SynZ")]
    public class XuanTiaoBanSynzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
