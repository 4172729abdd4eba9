/*
 * Declares an adapter with no members, so BasePropAdapter alone determines its behaviour. The
 * class is discoverable through MEF.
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
	/// The export pairs ComponentType.DianCeng with "VZPD2". NonShared means each import receives a
	/// new instance.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "VZPD2")]
	public class DianCengVzpd2Adapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
