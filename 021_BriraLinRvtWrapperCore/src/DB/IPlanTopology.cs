/*
 * Declares a plan topology that gives its set of circuits and its room ids.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPlanTopology : IAPIObject, IDisposable
	{
		IPlanCircuitSet Circuits { get; }
		IEnumerable<IElementId> GetRoomIds();
	}
}
