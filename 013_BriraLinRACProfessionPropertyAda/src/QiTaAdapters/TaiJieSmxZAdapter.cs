/*
 * Property adapter exported for ComponentType.Joint under "SmxZ"; the key keeps its mixed case,
 * and behaviour comes entirely from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// With NonShared creation, every import receives its own instance.
	/// </summary>
	[ComponentExport(typeof (IProfessionPropertyAdapter), ComponentType.Joint, "SmxZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieSmxZAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
