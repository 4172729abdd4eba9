/*
 * Wraps a Revit external application so Core.UI callers can run its startup and shutdown. The Core
 * application argument is unwrapped to Revit's own object, and Revit's result is turned back into
 * the Core Result enum.
 */
using System;

using Autodesk.Revit.UI;

namespace BriraLin.RvtWrapper.UI
{
  public class ExternalApplication : Core.UI.IIExternalApplication
  {
    internal Autodesk.Revit.UI.IExternalApplication GetRevitApplication { get; private set; }

    internal ExternalApplication(Autodesk.Revit.UI.IExternalApplication app)
    {
      GetRevitApplication = app;
    }
    public BriraLin.RvtWrapper.Core.UI.Result OnStartup(Core.UI.IUIControlledApplication application)
    {
      // Throws InvalidCastException unless application is this namespace's
      // UIControlledApplication, since only that type exposes the Revit object.
      Result R = GetRevitApplication.OnStartup(((BriraLin.RvtWrapper.UI.UIControlledApplication)application).RvtUIControlledApplication);
      // Results are matched by enum name, ignoring case. For example, Revit Cancelled becomes
      // "cancelled", matches the second test and returns Core Cancelled. Any name other than
      // Failed or Cancelled falls through to Succeeded.
      if (R.ToString().ToLowerInvariant() == BriraLin.RvtWrapper.Core.UI.Result.Failed.ToString().ToLowerInvariant()) { return BriraLin.RvtWrapper.Core.UI.Result.Failed; }
      if (R.ToString().ToLowerInvariant() == BriraLin.RvtWrapper.Core.UI.Result.Cancelled.ToString().ToLowerInvariant()) { return BriraLin.RvtWrapper.Core.UI.Result.Cancelled; }
      return BriraLin.RvtWrapper.Core.UI.Result.Succeeded;
    }
    public BriraLin.RvtWrapper.Core.UI.Result OnShutdown(Core.UI.IUIControlledApplication application)
    {
      Result R = GetRevitApplication.OnShutdown(((BriraLin.RvtWrapper.UI.UIControlledApplication)application).RvtUIControlledApplication);
      if (R.ToString().ToLowerInvariant() == BriraLin.RvtWrapper.Core.UI.Result.Failed.ToString().ToLowerInvariant()) { return BriraLin.RvtWrapper.Core.UI.Result.Failed; }
      if (R.ToString().ToLowerInvariant() == BriraLin.RvtWrapper.Core.UI.Result.Cancelled.ToString().ToLowerInvariant()) { return BriraLin.RvtWrapper.Core.UI.Result.Cancelled; }
      return BriraLin.RvtWrapper.Core.UI.Result.Succeeded;
    }
  }
}
