/*
 * Lists line pattern segment kinds, valued 0 to 3, with Invalid last.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum LinePatternSegmentType
	{
		Dash = 0,
		Space = 1,
		Dot = 2,
		Invalid = 3
	}
}
