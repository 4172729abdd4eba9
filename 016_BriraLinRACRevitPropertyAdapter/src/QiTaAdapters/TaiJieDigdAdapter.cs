/*
 * Writes the element's XDCD parameter, parsed as a double, onto its component and sets SFGDXZ to
 * the literal 0. It returns the component's property collection, or null when no component is
 * found or an exception is thrown.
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
	/// adapter with IRevitPropertyAdapter, ComponentType.ProductionResource and key DIGD.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ProductionResource, "DIGD")]
	public class TaiJieDigdAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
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
					base.SetProp(component, PropConsts.SFGDXZ, 0);
					base.SetProp(component, PropConsts.XDCD, element.ParseDoubleFromParameterAsString("XDCD"));
					result = component.PropertyCollection;
				}
			}
			catch (Exception ex)
			{
				// Any exception from the lookup or the writes is swallowed and returns null.
				result = null;
			}
			return result;
		}
	}
}
