/*
 * Failure handling options whose setters return an options object, which lets calls be chained;
 * the preprocessor that was set can be read back.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailureHandlingOptions : IDisposable
	{
		bool IsValidObject { get; }
		IFailuresPreprocessor GetFailuresPreprocessor();
		IFailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback);
		IFailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor);
	}
}
