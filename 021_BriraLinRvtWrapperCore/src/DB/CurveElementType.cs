/*
 * Kinds of curve element, from model and detail curves to separation lines and revision clouds;
 * Invalid is -1.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum CurveElementType
	{
		Invalid = -1,
		ModelCurve = 0,
		DetailCurve = 1,
		SymbolicCurve = 2,
		ReferenceLine = 3,
		CurveByPoints = 4,
		RoomSeparation = 5,
		AreaSeparation = 6,
		SpaceSeparation = 7,
		Insulation = 8,
		RepeatingDetail = 9,
		RevisionCloud = 10,
	}
}
