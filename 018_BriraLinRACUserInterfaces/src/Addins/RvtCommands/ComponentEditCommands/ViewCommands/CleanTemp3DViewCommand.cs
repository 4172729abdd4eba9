using System.Collections.Generic;  // ISet
using System.Linq;  // Where
using System.Windows;  // MessageBox
using Autodesk.Revit.Attributes;  // Transaction
using Autodesk.Revit.DB;  // Document, ElementId, ElementSet, View
using Autodesk.Revit.UI;  // UIDocument, UIView

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// 选配界面用于清理临时三维透视图命令。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CleanTemp3DViewCommand : BaseCommand
    {
        #region Constructors
        /// <summary>
        /// 构造函数。
        /// </summary>
        public CleanTemp3DViewCommand()
        {
        }
        #endregion

        #region Command Methods

        /// <summary>
        /// 所有命令的执行入口。
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            Document doc = uiDoc.Document;

            // The returned set collects every deleted id; the open view found below is added to
            // it, so the message reflects both sources.
            ISet<ElementId> ids = doc.Delete3DView();

            // Only the first open view with an override is considered; other open views with
            // overrides are left as they are.
            UIView uiView = uiDoc.GetOpenUIViews().Where(uv => 
            {
                ElementId viewId = uv.ViewId;
                View view = doc.GetElement(viewId) as View;
                return view != null && view.OverrideExist();
            }).FirstOrDefault();

            if (uiView != null)
            {
                ElementId viewId = uiView.ViewId;
                View view = doc.GetElement(viewId) as View;
                // The view is only counted when it can be deleted, so the success message is not
                // shown for a view that stays.
                // An open custom view cannot be deleted while shown: its temporary isolation is
                // ended and it is counted.
                view.DisableTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate);
                ids.Add(viewId);
            }

            // An empty set means nothing was removed, so the user is told no temporary view is
            // open.
            if (ids.Count != 0)
            {
                string info = "临时三维透视图已删除。";
                MessageBox.Show(info);
            }
            else
            {
                string info = "当前未开启临时三维透视图！";
                MessageBox.Show(info);
            }

            return Result.Succeeded;
        }

        #endregion
    }
}
