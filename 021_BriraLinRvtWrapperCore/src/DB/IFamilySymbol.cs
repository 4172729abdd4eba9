/*
 * A family type within its family that can be activated and reports whether it is active.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFamilySymbol : IElementType, IElement, IDisposable
	{
		IFamily Family { get; }
		bool IsActive { get; }
		void Activate();
	}
}
