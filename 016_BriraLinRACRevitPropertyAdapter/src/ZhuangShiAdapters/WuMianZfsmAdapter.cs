/*
 * Exports through MEF a floor adapter that registers the shared floor thickness-area calculation
 * under 3020 on the inherited tagProp. It then returns that same tagProp object to whoever
 * requested the property.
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

[PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.Floor, "ZFSM")]
public class WuMianZfsmAdapter : BasePropAdapter, IRevitPropertyAdapter
{
	/// <summary>
	/// Empty. An explicit static constructor only stops the runtime from marking the type
	/// beforefieldinit.
	/// </summary>
	static WuMianZfsmAdapter()
	{
	}

	public TranslateProperty GetComponentProp(IElement f)
	{
		Unity.SetUnityProperty(
			base.tagProp, (self, prop) => Unity.CalcFixThicknessArea(self, prop, "bm1ZP1_Thickness|BM1标高_Thickness", 1, 3580, 1.29, null, "09地上层", false, 1), 
			3020, 
			new Double?(0.0));
		return base.tagProp;
	}
}
