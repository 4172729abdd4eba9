using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Location along a curve; the join index selects an end of that curve.
	/// </summary>
	public interface ILocationCurve : ILocation, IAPIObject, IDisposable
	{
		ICurve Curve { get; set; }
		IElementArray get_ElementsAtJoin(int p0);
		JoinType get_JoinType(int p0);
		void set_JoinType(int p0, JoinType p1);
	}
}
