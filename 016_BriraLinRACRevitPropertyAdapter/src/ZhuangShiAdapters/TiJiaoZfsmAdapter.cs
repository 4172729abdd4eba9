/*
 * Exports through MEF a curtain adapter whose calculation arguments match TiJiaoSybwAdapter's
 * exactly. It differs only in registering under 3020 and in its export key.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Curtain, "ZFSM")]
public class TiJiaoZfsmAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	static TiJiaoZfsmAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "ion_Thickness|Thickness|厚度", 1, 105, 0.5, null, "11墙表", false, 1), 
			3020, 
			new Double?(0.0));
		// Returns the inherited tagProp itself, the object SetUnityProperty was just called on. No
		// new instance is made here.
		return base.tagProp;
	}
}
