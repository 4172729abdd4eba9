/*
 * A model line: a model curve element that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IModelLine : IModelCurve, ICurveElement, IElement, IDisposable
	{
	}
}
