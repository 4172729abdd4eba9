/*
 * Adds no members to BasePropAdapter; its whole contribution is an IProfessionPropertyAdapter
 * export tagged for component type FBJL.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// The key is BKH, and NonShared means MEF creates a fresh instance for each import.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.FBJL, "BKH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FaBanBkhAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
	}
}
