/*
 * An add-in's identity: its Guid and its name, both read through methods.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IAddInId : IDisposable
	{
		Guid GetGUID();
		string GetAddInName();
	}
}
