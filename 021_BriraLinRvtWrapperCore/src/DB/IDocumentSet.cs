using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Set of documents; Insert and Erase report whether membership changed.
	/// </summary>
	public interface IDocumentSet : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		void Clear();
		bool Contains(IDocument p0);
		int Erase(IDocument p0);
		bool Insert(IDocument p0);
	}
}
