/*
 * An element holding a line pattern that can be read and replaced.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface ILinePatternElement : IElement, IDisposable
	{
		ILinePattern GetLinePattern();
		void SetLinePattern(ILinePattern newLinePattern);
	}
}
