/*
 * An enumerable slab shape crease array, with no members beyond enumeration.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISlabShapeCreaseArray : IAPIObject, IEnumerable, IDisposable
	{
	}
}
