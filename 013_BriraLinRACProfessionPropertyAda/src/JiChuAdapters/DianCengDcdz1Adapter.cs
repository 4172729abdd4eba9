/*
 * Publishes an IProfessionPropertyAdapter through MEF that adds nothing to BasePropAdapter, so it
 * runs only inherited logic.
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
	/// The attribute order differs from the sibling files, which has no effect. The key is
	/// ComponentType.DianCeng with "DCDZ1", and each import gets a fresh instance.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "DCDZ1"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class DianCengDcdz1Adapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
