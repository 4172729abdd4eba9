/*
 * A level with a settable elevation and a reference to its plane.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILevel : IElement, IDisposable
	{
		double Elevation { get; set; }
		IReference PlaneReference { get; }
	}
}
