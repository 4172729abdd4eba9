/*
 * A mutable set of documents with insert, erase, membership test and clear; Erase returns an int
 * and Insert a bool.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDocumentSet : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		void Clear();
		bool Contains(IDocument document);
		int Erase(IDocument document);
		bool Insert(IDocument document);
	}
}
