/*
 * Enumerable collection of model curves that grows by appending and reports its size and whether
 * it is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IModelCurveArray : IAPIObject, IDisposable, IEnumerable<IModelCurve>, IEnumerable
	{
		bool IsEmpty { get; }
		int Size { get; }
		void Append(IModelCurve modelCurve);
	}
}
