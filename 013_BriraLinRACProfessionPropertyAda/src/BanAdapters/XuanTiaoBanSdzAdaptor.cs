/*
 * Exports a member-less adapter for the XuanTiaoBan component type under "SDZ"; BasePropAdapter
 * supplies everything it does.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// Under NonShared, every import receives its own new instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, "SDZ")]
    public class XuanTiaoBanSdzAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
