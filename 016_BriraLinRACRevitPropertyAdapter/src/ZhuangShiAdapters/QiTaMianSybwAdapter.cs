/*
 * Exports through MEF a brick-wall adapter that hands a thickness-area calculation and the number
 * 3009 to Unity.SetUnityProperty on the inherited tagProp, then returns that tagProp.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.BrickWall, "SYBW")]
public class QiTaMianSybwAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static QiTaMianSybwAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		// The lambda is passed rather than called, so the calculation runs only when and if
		// SetUnityProperty invokes it.
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "底高度", 1, 100, 0.5, null, "11墙表", false, 1), 
			3009, 
			new Double?(0.0));
		return base.tagProp;
	}
}
