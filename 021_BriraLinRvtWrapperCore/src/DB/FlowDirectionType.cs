/*
 * Flow directions: bidirectional, in or out, with Bidirectional as 0.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum FlowDirectionType
	{
		Bidirectional = 0,
		In = 1,
		Out = 2,
	}
}
