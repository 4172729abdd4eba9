/*
 * Exports through MEF a brick-wall adapter that matches QiTaMianSybwAdapter except that it passes
 * 3020 and a different parameter-name string to the thickness-area calculation.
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
/// NonShared makes the MEF container create a new instance for each import rather than reuse one.
/// </summary>
[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.BrickWall, "ZFSM")]
public class QiTaMianZfsmAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static QiTaMianZfsmAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "Þiled", 1, 100, 0.5, null, "11墙表", false, 1), 
			3020, 
			new Double?(0.0));
		return base.tagProp;
	}
}
