/*
 * Result of intersecting two faces: none, intersecting, or a failure.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum FaceIntersectionFaceResult
	{
		NonIntersecting = 0,
		Intersecting = 1,
		Failure = 2,
	}
}
