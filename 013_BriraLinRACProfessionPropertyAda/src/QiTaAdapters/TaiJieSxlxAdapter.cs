/*
 * Property adapter exported for ComponentType.Joint under "SXLX"; the empty body leaves all logic
 * to BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// The NonShared policy makes each import construct a fresh object.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Joint, "SXLX")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
