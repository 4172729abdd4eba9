/*
 * Property adapter exported for ComponentType.TiaoYanTianGou under "DSZ"; the class is empty and
 * relies on BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// With the NonShared policy, each import gets its own instance; the order of the two
	/// attributes has no effect.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.TiaoYanTianGou, "DSZ")]
	public class TiaoYanTianGouAdapterDSZ : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
