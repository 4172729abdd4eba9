/*
 * Exports through MEF a floor adapter that registers the same thickness-area calculation as the
 * other floor adapters, but under 3009, and returns the inherited tagProp.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Floor, "SYBW")]
public class WuMianSybwAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static WuMianSybwAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		// Every floor adapter here gives CalcFixThicknessArea identical arguments, so only this
		// 3009 and the export key tell them apart.
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "bm1ZP1_Thickness|BM1标高_Thickness", 1, 3580, 1.29, null, "09地上层", false, 1), 
			3009, 
			new Double?(0.0));
		return base.tagProp;
	}
}
