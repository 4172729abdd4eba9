/*
 * Registers an adapter with an empty body, so BasePropAdapter supplies all of its behaviour. It is
 * published via a MEF export.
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
	/// MEF finds this class under ComponentType.DianCeng and "SCZ". A new instance is created for
	/// each import.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "SCZ")]
	public class DianCengSczAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
