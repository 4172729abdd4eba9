using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>
    /// What the view commands ask of documents, views and elements.
    /// </summary>
    public static class ViewCommandExtensions
    {
        /// <summary>
        /// Name part of the 3D views the view commands make for a while (框选、层次显示).
        /// </summary>
        public const string TemporaryViewMark = "自定义";

        public static FilteredElementCollector CreateCollector(this Document document)
        {
            return new FilteredElementCollector(document);
        }

        public static BoundingBoxXYZ GetBoundingBoxXYZ(this Element element)
        {
            return element.get_BoundingBox(null);
        }

        /// <summary>
        /// Deletes the temporary 3D views the view commands made (all but the default {3D});
        /// gives the ids deleted.
        /// </summary>
        public static ISet<ElementId> Delete3DView(this Document document)
        {
            var views = new FilteredElementCollector(document).OfClass(typeof(View3D)).Cast<View3D>()
                .Where(v => v.Name != "{3D}" && v.Name.Contains(TemporaryViewMark) && v.CanBeDeleted()).ToList();
            var ids = new HashSet<ElementId>();
            if (views.Count == 0)
                return ids;
            using (var transaction = new Transaction(document, "清理临时三维视图"))
            {
                transaction.Start();
                foreach (var view in views)
                {
                    document.Delete(view.Id);
                    ids.Add(view.Id);
                }
                transaction.Commit();
            }
            return ids;
        }

        /// <summary>
        /// Whether a temporary hide/isolate is on in the 3D view.
        /// </summary>
        public static bool OverrideExist(this View view)
        {
            return view is View3D && view.IsTemporaryHideIsolateActive();
        }

        /// <summary>
        /// Shows again the elements hidden in the view whose boxes meet the box.
        /// </summary>
        public static void UnHideOverlappedElements(this View view, BoundingBoxXYZ box)
        {
            var outline = new Outline(box.Min, box.Max);
            var ids = new FilteredElementCollector(view.Document).WhereElementIsNotElementType()
                .WherePasses(new BoundingBoxIntersectsFilter(outline))
                .Where(e => e.IsHidden(view)).Select(e => e.Id).ToList();
            if (ids.Count != 0)
                view.UnhideElements(ids);
        }

        /// <summary>
        /// Hides the annotations (remarks) drawn in the view; gives the ids hidden.
        /// </summary>
        public static ISet<ElementId> HideRemarkElements(this View view)
        {
            var ids = new HashSet<ElementId>(new FilteredElementCollector(view.Document)
                .WherePasses(new ElementOwnerViewFilter(view.Id))
                .Where(e => e.Category != null && e.Category.CategoryType == CategoryType.Annotation && e.CanBeHidden(view) && !e.IsHidden(view))
                .Select(e => e.Id));
            if (ids.Count != 0)
                view.HideElements(ids);
            return ids;
        }

        /// <summary>
        /// Hides those of the elements that are of class T.
        /// </summary>
        public static void HideClassElements<T>(this View view, IList<ElementId> ids) where T : Element
        {
            var hide = ids.Where(id => view.Document.GetElement(id) is T).ToList();
            if (hide.Count != 0)
                view.HideElements(hide);
        }
    }
}
