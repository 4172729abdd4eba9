/*
 * Registry of failure definitions that can be searched by id or listed in full as accessors.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFailureDefinitionRegistry : IDisposable
	{
		IFailureDefinitionAccessor FindFailureDefinition(IFailureDefinitionId id);
		IList<IFailureDefinitionAccessor> ListAllFailureDefinitions();

		bool IsValidObject { get; }
	}
}
