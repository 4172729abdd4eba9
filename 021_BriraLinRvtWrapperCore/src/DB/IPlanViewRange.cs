/*
 * Declares a plan view range in which each PlanViewPlane is read and set as a level id plus an
 * offset.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPlanViewRange
	{
		IElementId GetLevelId(PlanViewPlane viewRangePlane);
		double GetOffset(PlanViewPlane viewRangePlane);
		void SetLevelId(PlanViewPlane viewRangePlane, IElementId levelId);
		void SetOffset(PlanViewPlane viewRangePlane, double offset);
	}
}
