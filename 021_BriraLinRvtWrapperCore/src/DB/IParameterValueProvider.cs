/*
 * Declares a filterable value provider keyed by a settable parameter element id.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IParameterValueProvider : IFilterableValueProvider
	{
		IElementId Parameter { get; set; }
	}
}
