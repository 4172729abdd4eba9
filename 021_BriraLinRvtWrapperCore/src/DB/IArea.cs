/*
 * An area element, typed as a spatial element, that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IArea : ISpatialElement, IElement, IDisposable
	{
	}
}
