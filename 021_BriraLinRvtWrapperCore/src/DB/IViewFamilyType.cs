/*
 * Declares an element type that reports its ViewFamily.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IViewFamilyType : IElementType, IDisposable
	{
		ViewFamily ViewFamily { get; }
	}
}
