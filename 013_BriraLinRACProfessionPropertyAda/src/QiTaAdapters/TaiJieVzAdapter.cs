/*
 * Property adapter exported for ComponentType.Joint under "VZ"; all behaviour is inherited
 * unchanged from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// The same "VZ" key is also exported under ComponentType.TiaoYanTianGou by another adapter;
	/// the component type keeps them apart.
	/// </summary>
	[ComponentExport(typeof (IProfessionPropertyAdapter), ComponentType.Joint, "VZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TaiJieVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
