/*
 * Declares a roof host object with a settable roof type and a slab shape editor.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IRoofBase : IHostObject, IDisposable
	{
		IRoofType RoofType { get; set; }
		ISlabShapeEditor SlabShapeEditor { get; }
	}
}
