/*
 * A model arc: a model curve element that adds no members of its own.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IModelArc : IModelCurve, ICurveElement, IElement, IDisposable
	{
	}
}
