/*
 * Highlights one component instance in Revit when raised as an external event: Execute selects the
 * element whose id is stored on ModelInstance, tells MainWindow through App.SendWcfMessage that
 * the component is now checked, regenerates the document and zooms to the element. Callers must
 * set ModelInstance and MainWindow before raising the event; with no ModelInstance, Execute
 * returns without touching the document.
 */
using System.Linq;
using Autodesk.Revit.UI;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ExternalEvent
{
    /// <summary>
    /// 构件统计构件高亮处理的外部事件
    /// </summary>
    public class CheckComponentExternalEvent:IExternalEventHandler
    {
        private BimWindowBase mainWindow;
        public BimWindowBase MainWindow
        {
            get { return mainWindow; }
            set { mainWindow = value; }
        }

        
        private ModelInstance modelInstance;
        public ModelInstance ModelInstance
        {
            get { return modelInstance; }
            set { modelInstance = value; }
        }
        public void Execute(UIApplication app)
        {
            if (ModelInstance != null)
            {
                // Replaces the current selection with the instance's element (its RvtId is the
                // element's unique id), then notifies the window that it is checked.
                var elementIds = new[] { app.ActiveUIDocument.Document.GetElement(ModelInstance.RvtId) }.Where(e => e != null).Select(e => e.Id).ToList();
                app.ActiveUIDocument.Selection.SetElementIds(elementIds);
                App.SendWcfMessage(new { event_type = "component_checked_status_changed", guid = ModelInstance.Guid, is_checked = true }, mainWindow);
                var uidoc = app.ActiveUIDocument;
                var doc = uidoc.Document;
                uidoc.ActiveView = doc.ActiveView;
                // Regenerate is wrapped in a started and committed transaction because Revit only
                // lets the document be regenerated while it is open for modification.
                using (Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(doc, "构件高亮"))
                {
                    trans.Start();
                    doc.Regenerate();
                    trans.Commit();
                }
                uidoc.ShowElements(elementIds);
            }
            else
            {
                return;
            }
        }
        public string GetName()
        {
            return "构件闪烁外部事件";
        }
    }
}
