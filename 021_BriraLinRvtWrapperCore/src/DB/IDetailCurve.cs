/*
 * A detail curve: a curve element that declares no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IDetailCurve : ICurveElement, IElement, IDisposable
	{
	}
}
