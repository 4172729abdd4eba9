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

        /// <summary>
        /// Hides the elements in the active view.
        /// </summary>
        public static void HideElements(this Document document, ICollection<ElementId> ids)
        {
            if (ids.Count != 0 && document.ActiveView != null)
                document.ActiveView.HideElements(ids);
        }

        /// <summary>
        /// The elements hidden in the view.
        /// </summary>
        public static ICollection<ElementId> GetHiddenElements(this Document document, View view)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType().Where(e => e.IsHidden(view)).Select(e => e.Id).ToList();
        }

        /// <summary>
        /// The model elements of the document as they are now.
        /// </summary>
        public static IEnumerable<Element> GetChangedActiveElements(this Document document)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType()
                .Where(e => e.Category != null && e.Category.CategoryType == CategoryType.Model).ToList();
        }

        /// <summary>
        /// Whether the element is gone from the document.
        /// </summary>
        public static bool IsTemporaryDeletedElement(this Document document, ElementId id)
        {
            return document.GetElement(id) == null;
        }

        public static IEnumerable<T> GetAllExtendedElements<T>(this Document document, ElementId categoryId) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>().Where(e => e.Category != null && e.Category.Id == categoryId);
        }

        /// <summary>
        /// A plan of a level.
        /// </summary>
        public static bool IsLevelView(this View view)
        {
            return view is ViewPlan && view.GenLevel != null;
        }

        /// <summary>
        /// The phase status code of the view's content: 6 (temporary) for the temporary views the
        /// view commands make, 0 else.
        /// </summary>
        public static int GetPhaseStatus(this View3D view)
        {
            return view.Name != null && view.Name.Contains(TemporaryViewMark) ? 6 : 0;
        }

        /// <summary>
        /// The element's opacity in the view (0 clear .. 255 opaque), from its surface transparency
        /// there.
        /// </summary>
        public static int CurrentColorAndAlpha(this Element element, ElementId viewId)
        {
            var view = element.Document.GetElement(viewId) as View;
            var transparency = view == null ? 0 : view.GetElementOverrides(element.Id).Transparency;
            return 255 - transparency * 255 / 100;
        }

        public static void IsolateElementsTemporary(this View view, List<Element> elements)
        {
            view.IsolateElementsTemporary(elements.Select(e => e.Id).ToList());
        }

        extension(Category category)
        {
            /// <summary>
            /// The category the category is a sub-category of; null for a main category.
            /// </summary>
            public Category FirstRelevantParent
            {
                get { return category.Parent; }
            }
        }

        extension(Material material)
        {
            /// <summary>
            /// How the material's cut surface looks.
            /// </summary>
            public MaterialSurface CutSurface
            {
                get { return new MaterialSurface(material); }
            }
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
    /// A material's surface: its colour with the opacity its transparency leaves.
    /// </summary>
    public class MaterialSurface
    {
        public MaterialSurface(Material material)
        {
            this.Color = new SurfaceColor(255 - material.Transparency * 255 / 100);
        }

        public SurfaceColor Color { get; private set; }
    }

    public class SurfaceColor
    {
        public SurfaceColor(int alpha)
        {
            this.Alpha = alpha;
        }

        /// <summary>
        /// Opacity, 0 clear .. 255 opaque.
        /// </summary>
        public int Alpha { get; private set; }
    }

    /// <summary>
    /// Lets the user pick only the elements given.
    /// </summary>
    public class Selector<T> : Autodesk.Revit.UI.Selection.ISelectionFilter where T : Element
    {
        private readonly HashSet<ElementId> ids;

        public Selector(IEnumerable<T> elements)
        {
            this.ids = new HashSet<ElementId>(elements.Where(e => e != null).Select(e => e.Id));
        }

        public bool AllowElement(Element elem)
        {
            return elem is T && this.ids.Contains(elem.Id);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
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

        public void ChangeComponentViewIds(List<ElementId> ids, ElementId fromViewId, ElementId toViewId)
        {
            this.ChangeComponentViewIds(ids.Select(this.document.GetElement).Where(e => e != null).ToList(), fromViewId, toViewId);
        }

        /// <summary>
        /// Shows the elements half transparent in the view (or opaque again).
        /// </summary>
        public void SetComponentElementsTransparent(IList<Element> elements, ElementId viewId, bool transparent)
        {
            var view = this.document.GetElement(viewId) as View;
            if (view == null)
                return;
            foreach (var element in elements.Where(e => e != null))
                view.SetElementOverrides(element.Id, new OverrideGraphicSettings().SetSurfaceTransparency(transparent ? 50 : 0));
        }

        /// <summary>
        /// Gives the elements the opacity (0 clear .. 255 opaque) in the view.
        /// </summary>
        public void SetComponentElementsAlpha(IList<Element> elements, ElementId viewId, int alpha)
        {
            var view = this.document.GetElement(viewId) as View;
            if (view == null)
                return;
            var transparency = Math.Max(0, Math.Min(100, (255 - alpha) * 100 / 255));
            foreach (var element in elements.Where(e => e != null))
                view.SetElementOverrides(element.Id, new OverrideGraphicSettings().SetSurfaceTransparency(transparency));
        }

        /// <summary>
        /// Shows or hides an element placed inside another (of the types given) in the active view.
        /// </summary>
        public void SetEmbedComponentVisible(Element element, List<ElementType> types, bool visible, bool withTypes)
        {
            var view = this.document.ActiveView;
            if (view == null || !element.CanBeHidden(view))
                return;
            if (visible)
                view.UnhideElements(new List<ElementId> { element.Id });
            else
                view.HideElements(new List<ElementId> { element.Id });
        }

        /// <summary>
        /// Hides the elements in the view (or shows them again).
        /// </summary>
        public void SetElementsHidden(IList<Element> elements, bool temporary, ElementId viewId, bool hidden)
        {
            var view = this.document.GetElement(viewId) as View;
            if (view == null)
                return;
            var ids = elements.Where(e => e != null && e.CanBeHidden(view)).Select(e => e.Id).ToList();
            if (ids.Count == 0)
                return;
            if (hidden)
                view.HideElements(ids);
            else
                view.UnhideElements(ids);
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
