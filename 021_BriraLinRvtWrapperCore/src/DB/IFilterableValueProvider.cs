/*
 * Reads a filterable value from an element as a double, an element id, an integer or a string.
 * Each getter has a matching check of whether that kind of value is supported for the element.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterableValueProvider
	{
		bool IsValidObject { get; }
		double GetDoubleValue(IElement element);
		IElementId GetElementIdValue(IElement element);
		int GetIntegerValue(IElement element);
		string GetStringValue(IElement element);
		bool IsDoubleValueSupported(IElement element);
		bool IsElementIdValueSupported(IElement element);
		bool IsIntegerValueSupported(IElement element);
		bool IsStringValueSupported(IElement element);
	}
}
