/*
 * Growable, indexable, enumerable collection of curves; curves are appended one at a time and read
 * back by index.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICurveArray : IAPIObject, IDisposable, IEnumerable
	{
		bool IsEmpty { get; }

		int Size { get; }

		void Append(ICurve p0);

		ICurve GetItem(int index);
	}
}
