/*
 * An enumerable set of curtain grids, with no members beyond enumeration.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICurtainGridSet : IAPIObject, IEnumerable, IDisposable
	{
	}
}
