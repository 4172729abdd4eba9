/*
 * A host object type whose compound structure can be read and replaced.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IHostObjAttributes : IElementType, IElement, IDisposable
	{
		ICompoundStructure GetCompoundStructure();
		void SetCompoundStructure(ICompoundStructure structure);
	}
}
