using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces
{
    /// <summary>
    /// What the method commands do with times, reports and documents.
    /// </summary>
    public static class AutoCheckExtensions
    {
        /// <summary>
        /// The time as a file name takes it, year to second.
        /// </summary>
        public static string ToFileTimeString(this DateTime time)
        {
            return time.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// Selects in Revit (in the active view of the document) the components a report block lists (lines ending in "构件Id:" and the
        /// component's id): those under the heading textData when it is given, else all.
        /// </summary>
        public static void ToFilterList(this string block, string textData, Document document)
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (document == null || model == null)
            {
                return;
            }
            var guids = new HashSet<Guid>();
            bool under = string.IsNullOrEmpty(textData);
            foreach (var line in block.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!string.IsNullOrEmpty(textData) && line.StartsWith("·【"))
                {
                    under = line == textData;
                }
                int at = line.IndexOf("构件Id:");
                Guid guid;
                if (under && at >= 0 && Guid.TryParse(line.Substring(at + "构件Id:".Length).Trim(), out guid))
                {
                    guids.Add(guid);
                }
            }
            var ids = model.ModelComponentManager.GetAllComponentInstances().Where(instance => guids.Contains(instance.Guid))
                .Select(instance => document.GetElement(instance.RvtId)).Where(element => element != null).Select(element => element.Id).ToList();
            var active = new UIDocument(document).Application.ActiveUIDocument;
            (active != null && active.Document.Equals(document) ? active : new UIDocument(document)).Selection.SetElementIds(ids);
        }

        /// <summary>
        /// Takes the methods (bill and quota, set by hand or automatically) off the project's components,
        /// and forgets the components the automatic method left without one.
        /// </summary>
        public static void AutoModifyElements(this Document document)
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            if (document == null || model == null)
            {
                return;
            }
            model.QdMethodManager.ClearAllMethodInstance();
            model.DeMethodManager.ClearAllMethodInstance();
            model.QdMethodManager.FailedInstances.Clear();
            model.DeMethodManager.FailedInstances.Clear();
        }
    }
}
