/*
 * Exports an IProfessionPropertyAdapter with no members, so BasePropAdapter determines everything
 * it does.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// Uses key SXLX under component type FBJL, and NonShared means each import gets its own
    /// instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "SXLX")]
    public class FaBanSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
	}
}
