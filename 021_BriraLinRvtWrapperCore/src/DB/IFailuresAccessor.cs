/*
 * Gives access to current failure messages, either all of them or those of one severity, and
 * deletes one warning or all warnings.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailuresAccessor : IDisposable
	{
		void DeleteWarning(IFailureMessageAccessor failure);
		void DeleteAllWarnings();
		IList<IFailureMessageAccessor> GetFailureMessages();
		IList<IFailureMessageAccessor> GetFailureMessages(FailureSeverity severity);
	}
}
