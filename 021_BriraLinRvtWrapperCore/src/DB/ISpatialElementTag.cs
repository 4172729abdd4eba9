/*
 * Declares a tag element with a settable leader flag and a View.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISpatialElementTag : IElement, IDisposable
	{
		bool HasLeader { get; set; }
		IView View { get;}
	}
}
