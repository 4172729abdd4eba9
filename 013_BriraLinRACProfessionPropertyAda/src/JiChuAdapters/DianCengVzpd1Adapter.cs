/*
 * An empty adapter, exported through MEF as an IProfessionPropertyAdapter, whose behaviour is
 * entirely inherited from BasePropAdapter.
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
	/// The export is keyed by ComponentType.DianCeng with "VZPD1". Under NonShared, MEF constructs
	/// a separate object for every import.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "VZPD1"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class DianCengVzpd1Adapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
