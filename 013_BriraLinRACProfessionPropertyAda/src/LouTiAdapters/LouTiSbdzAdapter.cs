/*
 * Registers an empty adapter for ComponentType.LouTi. All of its behaviour is inherited from
 * BasePropAdapter, and MEF exposes it as an IProfessionPropertyAdapter.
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
	/// The export key is ComponentType.LouTi with "SBDZ". NonShared gives every import its own
	/// instance.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LouTi, "SBDZ")]
	public class LouTiSbdzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
