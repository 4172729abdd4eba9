/*
 * Declares an empty IProfessionPropertyAdapter whose work comes from BasePropAdapter. MEF makes it
 * available by the key below.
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
	/// The export registers ComponentType.DianCeng with "SCZ1". NonShared gives each import a
	/// separate instance.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "SCZ1"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class DianCengScz1Adapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
