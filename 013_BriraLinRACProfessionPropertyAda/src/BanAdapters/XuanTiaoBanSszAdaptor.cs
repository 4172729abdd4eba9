/*
 * Exports a body-less XuanTiaoBan adapter keyed "SSZ", whose behaviour is wholly inherited from
 * BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// NonShared keeps instances separate, so MEF creates a new one for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, "SSZ")]
    public class XuanTiaoBanSszAdaptor : BasePropAdapter, IProfessionPropertyAdapter {
    }
}
