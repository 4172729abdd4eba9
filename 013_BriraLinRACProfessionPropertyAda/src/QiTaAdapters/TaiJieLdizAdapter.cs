/*
 * Property adapter exported for ComponentType.Joint under "LDIZ"; it declares nothing itself and
 * inherits everything from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// NonShared creation gives every consumer a fresh adapter object.
	/// </summary>
	[ComponentExport(typeof (IProfessionPropertyAdapter), ComponentType.Joint, "LDIZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieLdizAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
