using System;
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

        public static IEnumerable<View> LookupViews(this Document document, ViewType viewType)
        {
            return new FilteredElementCollector(document).OfClass(typeof(View)).Cast<View>().Where(v => v.ViewType == viewType && !v.IsTemplate);
        }

        public static IEnumerable<T> LookupElements<T>(this Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();
        }

        public static IEnumerable<Element> LookupElements(this Document document, BuiltInCategory category)
        {
            return new FilteredElementCollector(document).OfCategory(category).ToElements();
        }

        extension(Document document)
        {
            /// <summary>
            /// What the view commands show in which of their views.
            /// </summary>
            public ViewContentEditor Editor
            {
                get { return new ViewContentEditor(document); }
            }
        }

        extension(Element element)
        {
            /// <summary>
            /// The element's boxes, one per view (indexed by the view; null for the model).
            /// </summary>
            public ElementBoundingBoxes BoundingBox
            {
                get { return new ElementBoundingBoxes(element); }
            }
        }

        extension(View view)
        {
            /// <summary>
            /// The name the view shows under.
            /// </summary>
            public string DisplayName
            {
                get { return view.Name; }
            }
        }

        extension(View3D)
        {
            /// <summary>
            /// A new 3D view of the document, to turn around the model from the level.
            /// </summary>
            public static View3D CreateOrbiting(ElementId levelId, Document document)
            {
                var viewType = new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>()
                    .FirstOrDefault(t => t.ViewFamily == ViewFamily.ThreeDimensional);
                return View3D.CreateIsometric(document, viewType == null ? ElementId.InvalidElementId : viewType.Id);
            }
        }

        public static void SetSectionBox(this View3D view, XYZ min, XYZ max)
        {
            view.SetSectionBox(new BoundingBoxXYZ { Min = min, Max = max });
        }

        public static BoundingBoxXYZ ToBoundingBoxXYZ(this Outline outline)
        {
            return new BoundingBoxXYZ { Min = outline.MinimumPoint, Max = outline.MaximumPoint };
        }

        /// <summary>
        /// The value rounded to the number of decimal places.
        /// </summary>
        public static double LeaveNoNum(this double value, int decimals)
        {
            return Math.Round(value, decimals);
        }

        public static void SetFailuresPreprocessor(this Transaction transaction, IFailuresPreprocessor preprocessor)
        {
            var options = transaction.GetFailureHandlingOptions();
            options.SetFailuresPreprocessor(preprocessor);
            transaction.SetFailureHandlingOptions(options);
        }
    }

    /// <summary>
    /// An element's bounding boxes by view.
    /// </summary>
    public class ElementBoundingBoxes
    {
        private readonly Element element;

        public ElementBoundingBoxes(Element element)
        {
            this.element = element;
        }

        public BoundingBoxXYZ this[View view]
        {
            get { return this.element.get_BoundingBox(view); }
        }
    }

    /// <summary>
    /// The elements each view command's view shows (the others are isolated away), kept per
    /// view of the document while it is open.
    /// </summary>
    public class ViewContentEditor
    {
        private static readonly Dictionary<ElementId, HashSet<ElementId>> viewContents = new Dictionary<ElementId, HashSet<ElementId>>();
        private readonly Document document;

        public ViewContentEditor(Document document)
        {
            this.document = document;
        }

        private HashSet<ElementId> ContentOf(ElementId viewId)
        {
            HashSet<ElementId> content;
            if (!viewContents.TryGetValue(viewId, out content))
            {
                content = new HashSet<ElementId>();
                viewContents[viewId] = content;
            }
            return content;
        }

        /// <summary>
        /// Moves the elements from one view's content (when one is named) to the other's, and
        /// shows that view with its content alone.
        /// </summary>
        public void ChangeComponentViewIds(IList<Element> elements, ElementId fromViewId, ElementId toViewId)
        {
            if (fromViewId != null)
            {
                this.ContentOf(fromViewId).ExceptWith(elements.Select(e => e.Id));
            }
            var content = this.ContentOf(toViewId);
            content.UnionWith(elements.Select(e => e.Id));
            var view = this.document.GetElement(toViewId) as View;
            if (view != null)
            {
                view.IsolateElementsTemporary(content.ToList());
            }
        }

        /// <summary>
        /// The second view shows what the first shows.
        /// </summary>
        public void AddTransDic(View from, View to)
        {
            if (from == null || to == null || from.Id == to.Id)
                return;
            var content = this.ContentOf(to.Id);
            content.UnionWith(this.ContentOf(from.Id));
            to.IsolateElementsTemporary(content.ToList());
        }
    }
}
