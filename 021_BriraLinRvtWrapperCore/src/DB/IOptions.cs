/*
 * Geometry options that set whether references are computed and which detail level is used.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IOptions
	{
		bool ComputeReferences { get; set; }
		ViewDetailLevel DetailLevel { get; set; }
	}
}
