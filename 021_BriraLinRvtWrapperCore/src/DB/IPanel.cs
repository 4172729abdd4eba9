/*
 * Declares a family instance with a lock flag, a settable panel type and a transform.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IPanel : IFamilyInstance, IDisposable
	{
		bool Lockable { get; }
		IPanelType PanelType { get; set; }
		ITransform Transform { get;} 
	}
}
