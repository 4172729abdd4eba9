/*
 * An adapter for ComponentType.LouTi with an empty body, so BasePropAdapter supplies everything.
 * It is made available through MEF.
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
	/// MEF matches this class under ComponentType.LouTi and "SDZ". A new object is built for each
	/// import.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LouTi, "SDZ")]
	public class LouTiSdzAdapter : BasePropAdapter, IProfessionPropertyAdapter
	{
	}
}
