/*
 * Exports through MEF a curtain adapter that registers a thickness-area calculation under 3009 on
 * the inherited tagProp and returns that same object to the caller.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Curtain, "SYBW")]
public class TiJiaoSybwAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static TiJiaoSybwAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		// The name string holds three entries separated by '|'. How they are matched is up to
		// CalcFixThicknessArea.
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "ion_Thickness|Thickness|厚度", 1, 105, 0.5, null, "11墙表", false, 1), 
			3009, 
			new Double?(0.0));
		return base.tagProp;
	}
}
