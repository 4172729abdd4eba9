/*
 * Property adapter exported for ComponentType.TiaoYanTianGou under "STZ"; it adds nothing, leaving
 * every behaviour to BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// The export registers this component type and key together; the NonShared policy means a
	/// fresh instance for each use.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.TiaoYanTianGou, "STZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TiaoYanTianGouAdapterSTZ : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
