/*
 * Registers an adapter with an empty body that relies entirely on BasePropAdapter. MEF discovers
 * it by the export below.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
	/// <summary>
	/// The export is keyed by ComponentType.DianCeng and "DCDZ2". NonShared makes MEF create an
	/// instance per import instead of one shared object.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "DCDZ2")]
	public class DianCengDcdz2Adapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
