/*
 * A filter element that can check whether a given name is unique.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IFilterElement : IElement, IDisposable
	{
		bool IsNameUnique(string name);
	}
}
