/*
 * An element type that can be renamed, duplicated under a new name and asked for similar types.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IElementType : IElement, IDisposable
	{
		/// <summary>
		/// TypeName can be set, but it cannot be read through this interface.
		/// </summary>
		string TypeName { set; }
		IElementType Duplicate(string name);
		ICollection<IElementId> GetSimilarTypes();
	}
}
