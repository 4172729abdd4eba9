/*
 * Declares a wall type with its WallKind and its width.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IWallType : IHostObjAttributes,  IDisposable
	{
		WallKind Kind { get; }
		double Width { get; }
	}
}
