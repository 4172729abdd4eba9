using System;
using System.Diagnostics;

namespace BriraLin.RvtWrapper.Core.Exceptions
{
	/// <summary>
	/// Runs an action that calls the host from an event handler; an exception the host raises is
	/// traced and stops there instead of escaping the event.
	/// </summary>
	public static class RevitExceptionHandler
	{
		public static void Execute(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				Trace.TraceError(ex.ToString());
			}
		}
	}
}
