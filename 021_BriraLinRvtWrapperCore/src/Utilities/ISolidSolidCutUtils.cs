/*
 * Declares, without implementing, two lookups that map one element to a collection of element ids,
 * and one operation that takes a document and two elements.
 */
using System.Collections.Generic;

using BriraLin.RvtWrapper.Core.DB;

using JetBrains.Annotations;

namespace BriraLin.RvtWrapper.Core.Utilities
{
	[PublicAPI]
	public interface ISolidSolidCutUtils
	{
		ICollection<IElementId> GetCuttingSolids ( IElement element );
		ICollection<IElementId> GetSolidsBeingCut ( IElement element );
		void RemoveCutBetweenSolids ( IDocument document, IElement cutElement, IElement cutWithElement );
	}
}
