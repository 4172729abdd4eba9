/*
 * An empty adapter whose whole behaviour comes from BasePropAdapter. MEF publishes it as an
 * IProfessionPropertyAdapter.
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
	/// The export pairs ComponentType.DianCeng with key "CLMC". NonShared means no instance is
	/// reused between imports.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "CLMC")]
	public class DianCengClmcAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
