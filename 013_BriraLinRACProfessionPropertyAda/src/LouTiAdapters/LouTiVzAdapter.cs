/*
 * Registers an empty adapter for ComponentType.LouTi, relying entirely on BasePropAdapter. It is
 * exposed through MEF as an IProfessionPropertyAdapter.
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
	/// MEF matches this class under ComponentType.LouTi with "VZ". Because of NonShared, no
	/// instance is shared between imports.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LouTi, "VZ")]
	public class LouTiVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
