/*
 * Declares a slab edge host object with a settable slab edge type.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISlabEdge : IHostObject, IDisposable
	{
		ISlabEdgeType SlabEdgeType { get; set; }
	}
}
