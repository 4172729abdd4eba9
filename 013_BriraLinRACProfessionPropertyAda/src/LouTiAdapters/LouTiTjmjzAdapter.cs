/*
 * An adapter for ComponentType.LouTi that adds no members and so runs only BasePropAdapter logic.
 * MEF discovers it through the export below.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.ProfessionPropertyAdapter.LouTiAdapters
{
	/// <summary>
	/// The export is keyed by ComponentType.LouTi with "TJMJZ". NonShared makes MEF create a new
	/// instance per import.
	/// </summary>
	[ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LouTi, "TJMJZ"), PartCreationPolicy(CreationPolicy.NonShared)]
	public class LouTiTjmjzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
