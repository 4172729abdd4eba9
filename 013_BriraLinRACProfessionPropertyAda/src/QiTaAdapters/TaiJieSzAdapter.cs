/*
 * Property adapter exported for ComponentType.Joint under "SZ"; it adds nothing beyond what
 * BasePropAdapter provides.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// Under NonShared creation, state is never shared between separate imports.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Joint, "SZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieSzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
