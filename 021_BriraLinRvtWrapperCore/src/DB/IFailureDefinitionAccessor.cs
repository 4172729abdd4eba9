/*
 * Reads one registered failure definition: its id, severity, description text, applicable
 * resolution types and their captions. It also gets and sets the definition's default resolution
 * type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailureDefinitionAccessor : IDisposable
	{
		IFailureDefinitionId GetId();
		FailureSeverity GetSeverity();
		IList<FailureResolutionType> GetApplicableResolutionTypes();
		string GetDescriptionText();
		string GetResolutionCaption(FailureResolutionType type);
		void SetDefaultResolutionType(FailureResolutionType type);
		FailureResolutionType GetDefaultResolutionType();
		/// <summary>
		/// This bool result and the one below are each marshalled as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasResolutions();
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsResolutionApplicable(FailureResolutionType type);

		bool IsValidObject { get; }
	}
}
