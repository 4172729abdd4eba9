/*
 * Lists which curve segments a solid intersection keeps: inside is 0 and outside is 1.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum SolidCurveIntersectionMode
    {
		CurveSegmentsInside = 0,
		CurveSegmentsOutside = 1
    }
}
