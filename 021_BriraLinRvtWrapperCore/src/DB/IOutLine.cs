/*
 * An outline that can be tested for emptiness, and for containing or intersecting another outline
 * within a tolerance.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IOutLine : IDisposable
	{
		bool IsEmpty { get; }
		bool ContainsOtherOutline(IOutLine other, double tolerance);
		bool Intersects(IOutLine other, double tolerance);
	}
}
