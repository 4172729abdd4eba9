using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;

namespace BriraLin.RAC.UserInterfaces.UI.CreateArea.HandlerAndHelper.handler
{
    /// <summary>
    /// Highlights (selects) the walls of the active view's storey in the active document, so the
    /// user sees the walls the exterior-wall search could not judge and draws rooms for them.
    /// </summary>
    public class HighlightWallsEventHandler : IExternalEventHandler
    {
        private readonly ExternalWallsSearchHelper searchHelper;

        public HighlightWallsEventHandler(ExternalWallsSearchHelper searchHelper)
        {
            this.searchHelper = searchHelper;
        }

        public void Execute(UIApplication app)
        {
            UIDocument uiDocument = app.ActiveUIDocument;
            if (uiDocument == null || searchHelper.RevitModelManager == null || searchHelper.RevitModelManager.ActiveRevitModel == null) return;
            Level level = uiDocument.ActiveView.GenLevel;
            if (level == null) return;
            var model = searchHelper.RevitModelManager.ActiveRevitModel;
            var layer = model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == level.Id.IntegerValue.ToString());
            if (layer == null) return;
            var walls = searchHelper.GetWalls(model.ModelDoc, layer.Id);
            uiDocument.Selection.SetElementIds(walls.Select(w => new ElementId(w.Id.IntegerValue)).ToList());
        }

        public string GetName()
        {
            return "HighlightWallsEventHandler";
        }
    }
}
