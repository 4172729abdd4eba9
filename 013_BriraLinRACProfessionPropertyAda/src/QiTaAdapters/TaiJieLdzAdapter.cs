/*
 * Property adapter exported for ComponentType.Joint under "LDZ"; all of its behaviour is inherited
 * from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// With the NonShared policy, instances are never reused across imports.
	/// </summary>
	[ComponentExport(typeof (IProfessionPropertyAdapter), ComponentType.Joint, "LDZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieLdzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
