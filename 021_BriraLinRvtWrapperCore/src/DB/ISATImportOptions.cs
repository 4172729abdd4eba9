/*
 * SAT import options: disposable, with no members declared.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISATImportOptions : IDisposable
	{
	}
}
