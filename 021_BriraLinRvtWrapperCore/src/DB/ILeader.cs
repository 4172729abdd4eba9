/*
 * A leader line given by a settable elbow point and end point.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILeader
	{
		XYZ Elbow { get; set; }
		XYZ End { get; set; }
	}
}
