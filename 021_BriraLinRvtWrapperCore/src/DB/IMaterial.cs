/*
 * A material element with a settable category string and a settable class string.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IMaterial : IElement, IDisposable
	{
		string MaterialCagtegory { get; set; }
		string MaterialClass { get; set; }
	}
}
