/*
 * Compares two failure definition ids for equality without needing an instance of either.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailureDefinitionIdStatic
	{
		bool IsEqual(IFailureDefinitionId p0, IFailureDefinitionId p1);
	}
}
