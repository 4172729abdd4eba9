/*
 * A detail arc: a detail curve element that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDetailArc : IDetailCurve, ICurveElement, IElement, IDisposable
	{
	}
}
