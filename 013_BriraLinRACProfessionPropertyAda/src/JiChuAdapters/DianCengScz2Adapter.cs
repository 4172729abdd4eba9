/*
 * An adapter that adds nothing beyond BasePropAdapter. Its only role is to be exported to MEF
 * under a component type and key.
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
	/// The key is ComponentType.DianCeng with "SCZ2". NonShared stops MEF from sharing one instance
	/// across imports.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DianCeng, "SCZ2")]
	public class DianCengScz2Adapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
