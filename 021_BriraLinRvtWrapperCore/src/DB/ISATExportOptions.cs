/*
 * SAT export options: disposable, with no members declared.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ISATExportOptions : IDisposable
	{
	}
}
