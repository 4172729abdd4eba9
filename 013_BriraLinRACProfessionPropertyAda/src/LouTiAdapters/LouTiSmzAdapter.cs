/*
 * Declares an empty ComponentType.LouTi adapter whose behaviour comes only from BasePropAdapter.
 * It is published via MEF export.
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
	/// The key string is written "Smz" in this mixed casing, unlike the upper-case keys beside it.
	/// Each import gets a fresh instance.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LouTi, "Smz")]
	public class LouTiSmzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
