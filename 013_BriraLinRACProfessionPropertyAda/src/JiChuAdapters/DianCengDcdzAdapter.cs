/*
 * An adapter with no members of its own, so its behaviour is inherited unchanged from
 * BasePropAdapter. It is exported for MEF composition.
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
	/// MEF matches this class under ComponentType.DianCeng with key "DCDZ". Because the policy is
	/// NonShared, every import receives its own object.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "DCDZ")]
	public class DianCengDcdzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
