/*
 * A location given by a settable curve, with join types and joined elements read or set for each
 * end index.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILocationCurve : ILocation, IAPIObject, IDisposable
	{
		ICurve Curve { get; set; }
		IElementArray get_ElementsAtJoin(int endIndex);
		JoinType get_JoinType(int endIndex);
		void set_JoinType(int endIndex, JoinType value);
	}
}
