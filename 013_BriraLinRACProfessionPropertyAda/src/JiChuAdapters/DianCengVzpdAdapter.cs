/*
 * An adapter adding nothing to BasePropAdapter. It exists so that MEF can supply it for the
 * component type and key given below.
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
	/// The class is registered under ComponentType.DianCeng with "VZPD". MEF creates a fresh
	/// instance per import because the policy is NonShared.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "VZPD"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class DianCengVzpdAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
