/*
 * Exports through MEF a ceiling adapter that registers a thickness-area calculation under 3009 on
 * the inherited tagProp, then returns that same object to its caller.
 */
namespace BriraLin.RAC.RevitPropertyAdapter.ZhuangShiAdapters;

using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Ceiling, "H")]
public class TianPengHAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	/// <summary>
	/// Empty. Declaring a static constructor at all keeps the runtime from marking the type
	/// beforefieldinit.
	/// </summary>
	static TianPengHAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "t|Thickness", 1, 13.5, null, "09地上层", false, 1), 
			3009, 
			new Double?(0.0));
		return base.tagProp;
	}
}
