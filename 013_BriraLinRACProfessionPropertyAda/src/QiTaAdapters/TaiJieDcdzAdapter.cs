/*
 * Property adapter exported for ComponentType.Joint under "DCDZ"; the empty class takes all its
 * behaviour from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// With NonShared creation, no adapter instance is shared between imports.
	/// </summary>
	[ComponentExport(typeof (IProfessionPropertyAdapter), ComponentType.Joint, "DCDZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieDcdzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
