/*
 * Lists the planes of a plan view range, which key the reads and writes of IPlanViewRange.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum PlanViewPlane
	{
		CutPlane,
		TopClipPlane,
		BottomClipPlane,
		ViewDepthPlane,
		UnderlayBottom
	}
}
