/*
 * Adapts a Revit filterable value provider to IFilterableValueProvider, so an element's value can
 * be read as a double, integer, string or element id, and each kind can be checked for support.
 * Each method converts the core element to a Revit element and calls the Revit method of the same
 * name. The Revit provider passes through a setter that keeps only a valid object.
 */
using Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RvtWrapper.DB
{
	[Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.FilterableValueProvider), typeof(IFilterableValueProvider), typeof(FilterableValueProvider))]
	public class FilterableValueProvider : IFilterableValueProvider
	{
		/// <summary>
		/// This is null when no provider was given or when the one given was no longer valid.
		/// </summary>
		private Autodesk.Revit.DB.FilterableValueProvider rvtFilterableValueProvider;
		public double GetDoubleValue(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			return RvtFilterableValueProvider.GetDoubleValue(rvtElement);
		}
		public IElementId GetElementIdValue(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			// The Revit id is converted back to the core IElementId before it is returned.
			return RvtFilterableValueProvider.GetElementIdValue(rvtElement).ToCore_Db_IElementId();
		}
		public int GetIntegerValue(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			return RvtFilterableValueProvider.GetIntegerValue(rvtElement);
		}
		public string GetStringValue(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			return RvtFilterableValueProvider.GetStringValue(rvtElement);
		}
		public bool IsDoubleValueSupported(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			return RvtFilterableValueProvider.IsDoubleValueSupported(rvtElement);
		}
		public bool IsElementIdValueSupported(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			return RvtFilterableValueProvider.IsElementIdValueSupported(rvtElement);
		}
		public bool IsIntegerValueSupported(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			return RvtFilterableValueProvider.IsIntegerValueSupported(rvtElement);
		}
		public bool IsStringValueSupported(IElement element)
		{
			Autodesk.Revit.DB.Element rvtElement = element.ToRvtDb_Element();
			return RvtFilterableValueProvider.IsStringValueSupported(rvtElement);
		}
		public bool IsValidObject
		{
			get
			{
				// This reads the wrapped Revit provider, so it works only once a provider has been
				// stored.
				return RvtFilterableValueProvider.IsValidObject;
			}
		}
		public Autodesk.Revit.DB.FilterableValueProvider RvtFilterableValueProvider
		{
			get
			{
				return rvtFilterableValueProvider;
			}
			protected set
			{
				if (value != null && !value.IsValidObject)
				{
					value = null;
				}
				rvtFilterableValueProvider = value;
			}
		}
		/// <summary>
		/// Leaves the Revit provider unset, for subclasses that assign it later through the
		/// protected setter.
		/// </summary>
		public FilterableValueProvider()
		{
		}
		public FilterableValueProvider(Autodesk.Revit.DB.FilterableValueProvider filterableValueProvider)
		{
			RvtFilterableValueProvider = filterableValueProvider;
		}
	}
}
