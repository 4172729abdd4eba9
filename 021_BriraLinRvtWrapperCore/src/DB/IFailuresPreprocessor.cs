/*
 * Callback that receives the failures accessor and returns how failure processing should go on.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailuresPreprocessor
	{
		FailureProcessingResult PreprocessFailures(IFailuresAccessor p0);
	}
}
