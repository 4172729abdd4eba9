/*
 * Anything that carries a single Guid value that can only be read.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IGuidEnum
	{
		Guid Guid { get; }
	}
}
