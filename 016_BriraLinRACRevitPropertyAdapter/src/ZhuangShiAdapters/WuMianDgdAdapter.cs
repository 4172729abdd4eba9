/*
 * Exports through MEF a floor adapter whose calculation and 3022 argument match WuMianDbgAdapter
 * exactly. Only the export key differs, and the inherited tagProp is returned.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Floor, "DGD")]
public class WuMianDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static WuMianDgdAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		// The delegate is handed over uncalled, so the calculation runs only if SetUnityProperty
		// invokes it.
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "bm1ZP1_Thickness|BM1标高_Thickness", 1, 3580, 1.29, null, "09地上层", false, 1), 
			3022, 
			new Double?(0.0));
		return base.tagProp;
	}
}
