/*
 * Conduit contract with no members of its own, only inherited ones.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB.Electrical
{
	public interface IConduit : ICableTrayConduitBase, IMEPCurve, IHostObject, IElement, IDisposable
	{
	}
}
