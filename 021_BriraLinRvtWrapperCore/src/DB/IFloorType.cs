/*
 * A floor type with a compound structure that reports whether it is a foundation slab.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFloorType : IHostObjAttributes, IElementType, IElement, IDisposable
	{
		bool IsFoundationSlab { get; }
	}
}
