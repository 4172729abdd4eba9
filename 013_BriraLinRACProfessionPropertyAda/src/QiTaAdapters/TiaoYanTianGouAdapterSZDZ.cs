/*
 * Property adapter exported for ComponentType.TiaoYanTianGou under "SZDZ"; the class is empty, so
 * BasePropAdapter provides all of its logic.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// With NonShared creation, each import constructs its own adapter, so no base-class state
	/// carries over between uses.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.TiaoYanTianGou, "SZDZ")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TiaoYanTianGouAdapterSZDZ : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
