/*
 * Declares a plan view with an area scheme and a view range that is read and written as a whole.
 */
using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IViewPlan : IView, IDisposable 
	{
		IAreaScheme AreaScheme { get; }

		IPlanViewRange GetViewRange();

		void SetViewRange(IPlanViewRange range);
	}
}
