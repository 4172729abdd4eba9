/*
 * Property adapter exported for ComponentType.TiaoYanTianGou under "VZ"; all behaviour is
 * inherited from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// It shares the "VZ" key with the Joint adapter and is told apart by component type; NonShared
	/// gives each import its own instance.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.TiaoYanTianGou, "VZ")]
	public class TiaoYanTianGouAdapterVZ : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
