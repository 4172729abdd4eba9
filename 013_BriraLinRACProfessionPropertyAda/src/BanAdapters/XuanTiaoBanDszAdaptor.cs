/*
 * Exports a body-less adapter for the XuanTiaoBan component type under the key "DSZ", so all of
 * its behaviour comes from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, "DSZ")]
    public class XuanTiaoBanDszAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
