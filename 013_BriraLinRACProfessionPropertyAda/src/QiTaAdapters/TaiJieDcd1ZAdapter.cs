/*
 * Property adapter exported for ComponentType.Joint under "DCD1Z"; it adds no members, so all
 * behaviour comes from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// With the NonShared policy, every import gets its own new instance.
	/// </summary>
	[ComponentExport(typeof (IProfessionPropertyAdapter), ComponentType.Joint, "DCD1Z")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieDcd1ZAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
