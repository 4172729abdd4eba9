using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// A solid form of a family or conceptual mass, made by NewFormByCap and the like.
	/// </summary>
	public interface IForm : IElement, IDisposable
	{
	}
}
