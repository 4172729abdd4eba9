/*
 * Declares an adapter with no members of its own, so all of its behaviour comes from
 * BasePropAdapter. The class is published through MEF for lookup.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
	/// <summary>
	/// NonShared makes MEF build a new instance for each import. The export is keyed by
	/// ComponentType.DianCeng together with "C".
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "C")]
	public class DianCengCAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
