/*
 * What failure processing asks next: continue, roll back, commit, or wait.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum FailureProcessingResult
	{
		Continue = 0,
		ProceedWithRollBack = 1,
		ProceedWithCommit = 2,
		WaitForUserInput = 3,
	}
}
