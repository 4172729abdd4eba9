/*
 * Adapts a Revit dockable pane provider to the Core.UI interface by forwarding each setup call to
 * it.
 */
using Autodesk.Revit.UI;

namespace BriraLin.RvtWrapper.UI
{
  public class DockablePaneProvider : Core.UI.IIDockablePaneProvider
  {
    internal Autodesk.Revit.UI.IDockablePaneProvider GetRevitProvider { get; private set; }
    
    internal DockablePaneProvider(Autodesk.Revit.UI.IDockablePaneProvider provider)
    {
      GetRevitProvider = provider;
    }
    public void SetupDockablePane(Core.UI.IDockablePaneProviderData data)
    {
      // Passes null to Revit when data is not a Revit DockablePaneProviderData.
      GetRevitProvider.SetupDockablePane(data as Autodesk.Revit.UI.DockablePaneProviderData);
    }
  }
}
