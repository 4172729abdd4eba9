using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// One reported failure with its text, severity and failing elements.
	/// </summary>
	public interface IFailureMessageAccessor : IDisposable
	{
		string GetDescriptionText();
		ICollection<IElementId> GetFailingElementIds();
		FailureSeverity GetSeverity();
		/// <summary>
		/// The id of the failure's definition (which failure this is).
		/// </summary>
		IFailureDefinitionId GetFailureDefinitionId();
	}
}
