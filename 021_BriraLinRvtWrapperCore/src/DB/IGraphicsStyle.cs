/*
 * An element describing a graphics style through its category and style type.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGraphicsStyle : IElement, IDisposable
	{
		ICategory GraphicsStyleCategory { get; }
		GraphicsStyleType GraphicsStyleType { get; }
	}
}
