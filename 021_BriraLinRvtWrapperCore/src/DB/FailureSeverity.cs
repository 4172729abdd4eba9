/*
 * Failure severity from None to DocumentCorruption, rising with numeric value.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum FailureSeverity
	{
		None = 0,
		Warning = 1,
		Error = 2,
		DocumentCorruption = 3,
	}
}
