/*
 * Property adapter exported for ComponentType.Joint under "LCZ"; the class is empty and relies
 * wholly on BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// Under the NonShared policy, each request builds a separate instance.
	/// </summary>
	[ComponentExport(typeof (IProfessionPropertyAdapter), ComponentType.Joint, "LCZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieLczAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
