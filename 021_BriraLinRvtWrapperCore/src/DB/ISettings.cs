/*
 * Declares a settings object that exposes a Categories collection.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISettings : IAPIObject, IDisposable
	{
		ICategories Categories { get;}
	}
}
