/*
 * Exports through MEF a floor adapter that registers a thickness-area calculation under 3022 on
 * the inherited tagProp and returns it. Its arguments are the same as WuMianDgdAdapter's.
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

/// <summary>
/// The string "DBG" is the only attribute value that sets this export apart from
/// WuMianDgdAdapter's.
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Floor, "DBG")]
public class WuMianDbgAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static WuMianDbgAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "bm1ZP1_Thickness|BM1标高_Thickness", 1, 3580, 1.29, null, "09地上层", false, 1), 
			3022, 
			new Double?(0.0));
		return base.tagProp;
	}
}
