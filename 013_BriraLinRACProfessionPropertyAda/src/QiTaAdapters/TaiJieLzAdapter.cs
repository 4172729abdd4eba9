/*
 * Property adapter exported for ComponentType.Joint under "LZ"; it has no members of its own, so
 * BasePropAdapter supplies everything.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// NonShared creation builds a new instance for each import.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Joint, "LZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieLzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
