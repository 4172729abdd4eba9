/*
 * Property adapter exported for ComponentType.TiaoYanTianGou under "SSZ"; the empty class takes
 * all behaviour from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// The NonShared policy creates a separate instance for every import, whichever order the
	/// attributes are written in.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.TiaoYanTianGou, "SSZ")]
	public class TiaoYanTianGouAdapterSSZ : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
