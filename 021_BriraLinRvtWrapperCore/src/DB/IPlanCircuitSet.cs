/*
 * An enumerable set of plan circuits, with no members beyond enumeration.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPlanCircuitSet : IAPIObject, IEnumerable, IDisposable
	{
	}
}
