/*
 * Copies the element's TJTS and XDCD parameters, each parsed as a double, onto its component. It
 * returns the component's property collection, or null when no component is found or any step
 * throws.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
	/// <summary>
	/// NonShared makes the container build a new instance for each import. The export tags this
	/// adapter with IRevitPropertyAdapter, ComponentType.ProductionResource and key ZSCL.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ProductionResource, "ZSCL")]
	public class TaiJieZsclAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
	{
		public TranslateProperty GetComponentProp(IElement element)
		{
			TranslateProperty result;
			try
			{
				IComponent component = base.GetComponent(element);
				if (component == null)
				{
					result = null;
				}
				else
				{
					base.SetProp(component, PropConsts.TJTS, element.ParseDoubleFromParameterAsString("TJTS"));
					base.SetProp(component, PropConsts.XDCD, element.ParseDoubleFromParameterAsString("XDCD"));
					result = component.PropertyCollection;
				}
			}
			catch (Exception ex)
			{
				// An exception from the lookup or from a property write returns null, the same
				// result as a missing component.
				result = null;
			}
			return result;
		}
	}
}
