/*
 * Exports through MEF a ceiling adapter that registers a ratio-area calculation under 3022 on the
 * inherited tagProp and returns that object.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Ceiling, "FJM")]
public class TianPengFjmAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static TianPengFjmAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		// TianPengHAdapter passes these same arguments, but it calls CalcFixThicknessArea and
		// registers under 3009 instead of 3022.
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcRatioArea(self, prop, "t|Thickness", 1, 13.5, null, "09地上层", false, 1), 
			3022, 
			new Double?(0.0));
		return base.tagProp;
	}
}
