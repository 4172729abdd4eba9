/*
 * A host element that finds the ids of its inserts, with four flags choosing which kinds of insert
 * are included.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IHostObject : IElement, IDisposable
	{
		IList<IElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts);
	}
}
