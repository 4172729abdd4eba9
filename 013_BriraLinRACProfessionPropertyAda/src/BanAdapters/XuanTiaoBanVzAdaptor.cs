/*
 * Exports a body-less XuanTiaoBan adapter under the key "VZ"; all of its behaviour comes from
 * BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// MEF creates a separate instance for each import because of NonShared.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, "VZ")]
    public class XuanTiaoBanVzAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
