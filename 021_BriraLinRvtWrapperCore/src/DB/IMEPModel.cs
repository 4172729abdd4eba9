/*
 * The MEP part of a family instance, which gives its connector manager.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IMEPModel : IAPIObject, IDisposable
	{
		IConnectorManager ConnectorManager { get; }
	}
}
