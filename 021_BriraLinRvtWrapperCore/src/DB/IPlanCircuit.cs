/*
 * Declares a plan circuit with its area, side count and an IsRoomLocated flag.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPlanCircuit : IAPIObject, IDisposable
	{
		double Area { get; }
		bool IsRoomLocated { get; }
		int SideNum { get; }
	}
}
