/*
 * Declares a placed link instance that hands back the document it links to.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IRevitLinkInstance : IInstance, IDisposable
	{
		IDocument GetLinkDocument();
	}
}
