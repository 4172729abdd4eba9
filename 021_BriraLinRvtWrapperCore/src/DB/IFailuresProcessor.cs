/*
 * A failures processor: Dismiss takes a document, and ProcessFailures returns a processing result.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailuresProcessor
	{
		void Dismiss(IDocument p0);
		FailureProcessingResult ProcessFailures(IFailuresAccessor p0);
	}
}
