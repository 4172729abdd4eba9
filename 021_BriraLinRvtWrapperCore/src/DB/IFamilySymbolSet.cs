/*
 * An enumerable set of family symbols, with no members beyond enumeration.
 */
using System;
using System.Collections;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFamilySymbolSet : IAPIObject, IEnumerable, IDisposable
	{
	}
}
