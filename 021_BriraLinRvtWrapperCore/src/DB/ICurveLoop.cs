/*
 * Sequence of curves built by appending and enumerated in order. It answers queries on its plane,
 * exact length, openness, rectangular shape and winding, and can be flipped in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ICurveLoop : IEnumerable<ICurve>, IEnumerable, IDisposable
	{
		void Append(ICurve curve);
		double GetExactLength();
		IPlane GetPlane();
		/// <summary>
		/// Width and height are measured against the plane passed in, and IsRectangular takes a
		/// plane the same way.
		/// </summary>
		double GetRectangularHeight(IPlane plane);
		double GetRectangularWidth(IPlane plane);
		bool HasPlane();
		bool IsCounterclockwise(XYZ normal);
		bool IsOpen();
		bool IsRectangular(IPlane plane);
		void Flip();
	}
}
