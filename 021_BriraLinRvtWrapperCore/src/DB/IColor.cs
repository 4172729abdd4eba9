/*
 * A color given as read-only red, green and blue bytes, each from 0 to 255.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IColor : IAPIObject, IDisposable
	{
		byte Red { get; }
		byte Green { get; }
		byte Blue { get; }
	}
}
