/*
 * Property adapter exported for ComponentType.TiaoYanTianGou under "JGLX"; all of its behaviour
 * comes from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// The export ties the adapter to this component type and key; the NonShared policy gives each
	/// import a fresh instance.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.TiaoYanTianGou, "JGLX")]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class TiaoYanTianGouAdapterJGLX : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
