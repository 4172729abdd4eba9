/*
 * Declares a sketch plane element that hands back its plane through GetPlane.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISketchPlane : IElement, IDisposable
	{    
		IPlane GetPlane();     
	}
}
