/*
 * Routing preference rule groups. Undefined is -1, so an unset field's default of 0 reads as
 * Segments.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum RoutingPreferenceRuleGroupType
	{
		Undefined = -1,
		Segments = 0,
		Elbows = 1,
		Junctions = 2,
		Crosses = 3,
		Transitions = 4,
		Unions = 5,
		MechanicalJoints = 6,
		TransitionsRectangularToRound = 7,
		TransitionsRectangularToOval = 8,
		TransitionsOvalToRound = 9,
	}
}
