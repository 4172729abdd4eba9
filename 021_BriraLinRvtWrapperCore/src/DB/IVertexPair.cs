/*
 * Declares a settable pair of ints, First and Second.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
    public interface IVertexPair : IDisposable
	{
		int First { get; set; }
        int Second { get; set; }
	}
}
