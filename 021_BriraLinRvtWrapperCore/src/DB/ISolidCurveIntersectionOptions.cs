/*
 * Declares the options whose ResultType picks inside or outside segments for an intersection.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISolidCurveIntersectionOptions
    {
        bool IsValidObject { get; }
        SolidCurveIntersectionMode ResultType { get; set; }
    }
}
