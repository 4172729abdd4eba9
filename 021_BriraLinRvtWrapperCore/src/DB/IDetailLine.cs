/*
 * A detail line: a detail curve element that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDetailLine : IDetailCurve, ICurveElement, IElement, IDisposable
	{
	}
}
