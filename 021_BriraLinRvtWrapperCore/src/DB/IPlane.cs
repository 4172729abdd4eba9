/*
 * Declares a plane by its origin, its normal and the vectors XVec and YVec.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPlane
	{
		XYZ Normal { get; }
		XYZ Origin { get; }
		XYZ XVec { get; }
		XYZ YVec { get; }
	}
}
