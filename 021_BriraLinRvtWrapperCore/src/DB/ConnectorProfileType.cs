/*
 * Connector cross-section shapes, with Invalid at -1 rather than 0.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum ConnectorProfileType
	{
		Invalid = -1,
		Round = 0,
		Rectangular = 1,
		Oval = 2,
	}
}
