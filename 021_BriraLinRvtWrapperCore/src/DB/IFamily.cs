/*
 * A family element that lists the family symbols, or types, it contains.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFamily : IFamilyBase, IElement, IDisposable
	{
		IList<IFamilySymbol> Symbols { get; }
	}
}
