namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Check the matching IsXxxSupported member before reading a typed value for an element.
	/// </summary>
	public interface IFilterableValueProvider
	{
		bool IsValidObject { get; }
		double GetDoubleValue(IElement p0);
		IElementId GetElementIdValue(IElement p0);
		int GetIntegerValue(IElement p0);
		string GetStringValue(IElement p0);
		bool IsDoubleValueSupported(IElement p0);
		bool IsElementIdValueSupported(IElement p0);
		bool IsIntegerValueSupported(IElement p0);
		bool IsStringValueSupported(IElement p0);
	}
}
