/*
 * A floor host object with a settable floor type and a slab shape editor.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFloor : IHostObject, IElement, IDisposable
	{
		IFloorType FloorType { get; set; }
		ISlabShapeEditor SlabShapeEditor { get; }
	}
}
