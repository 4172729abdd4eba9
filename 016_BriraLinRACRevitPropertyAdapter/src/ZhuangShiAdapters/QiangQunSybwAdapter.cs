/*
 * Exports through MEF an adapter for ComponentType.MemberOther that registers an interval-volume
 * calculation, not an area one, under 3009 on the inherited tagProp, then returns that tagProp.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.MemberOther, "SYBW")]
public class QiangQunSybwAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static QiangQunSybwAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		// The two parameter names go in as a string array here, where the area calculations in the
		// other adapters take a single string.
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixIntervalVolume(self, prop, new string[] { "底高度", "公称直径" }, 1, 73, 8, "A大样 项目编号 1→15", "00零件总表", false, 1), 
			3009, 
			new Double?(0.0));
		return base.tagProp;
	}
}
