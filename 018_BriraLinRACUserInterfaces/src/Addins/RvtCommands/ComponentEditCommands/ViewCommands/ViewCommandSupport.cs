using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ViewCommands
{
    /// <summary>The host application the view commands run in.</summary>
    public static class App
    {
        private static readonly HostMainWindow mainWindow = new HostMainWindow();

        /// <summary>The host's main window (the view commands keep it disabled while they work).</summary>
        public static HostMainWindow MainWindow
        {
            get { return mainWindow; }
        }
    }

    /// <summary>The host's main window, taken by its window handle.</summary>
    public class HostMainWindow
    {
        [DllImport("user32.dll")]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        [DllImport("user32.dll")]
        private static extern bool IsWindowEnabled(IntPtr hWnd);

        /// <summary>The main window's handle (zero when the host has none).</summary>
        public IntPtr Handle
        {
            get { return RvtUtils.MainWindowHandle; }
        }

        public bool IsEnabled
        {
            get
            {
                IntPtr handle = RvtUtils.MainWindowHandle;
                return handle == IntPtr.Zero || IsWindowEnabled(handle);
            }
            set
            {
                IntPtr handle = RvtUtils.MainWindowHandle;
                if (handle != IntPtr.Zero)
                {
                    EnableWindow(handle, value);
                }
            }
        }
    }

    /// <summary>Values the view commands share.</summary>
    public static class GlobalConfig
    {
        /// <summary>The start of a running minimum: every coordinate lies below it.</summary>
        public const double MinDouble = double.MaxValue;

        /// <summary>The start of a running maximum: every coordinate lies above it.</summary>
        public const double MaxDouble = double.MinValue;

        /// <summary>The decimal places a view's crop box is rounded to.</summary>
        public const int DecimalPlaceValue = 4;

        /// <summary>
        /// The hidden family categories kept per state, each as "name(id;id;...)"; none are kept in
        /// this product, so the dictionary stays empty.
        /// </summary>
        public static readonly IDictionary<bool, string> Dictionary = new Dictionary<bool, string>();

        /// <summary>The language of the user interface, e.g. "zh-cn".</summary>
        public static string Language
        {
            get { return System.Globalization.CultureInfo.CurrentUICulture.Name.ToLowerInvariant(); }
        }

        /// <summary>How far an element is set apart in a view.</summary>
        public enum Distinguish
        {
            HALF
        }

        /// <summary>The most parts a family name has.</summary>
        public const int FamilyName = 5;

        /// <summary>
        /// The parts of the current model's family name become the name classes family names are told
        /// apart by.
        /// </summary>
        public static void SetBaseParameterName()
        {
            var rules = BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>().MaterialMappingRules;
            if (rules != null && rules.FamilyName != null)
            {
                BriraLin.Framework.MefContainer.Container.GetExportedValue<BriraLin.RAC.Core.Core.ModelMappingManager.IFamilyNameClassManager>()
                    .ReSetSplitClasses(rules.FamilyName.OptionKeys);
            }
        }
    }

    /// <summary>
    /// Drops a transaction's warnings so the commit goes on (as the base preprocessor does); each
    /// warning is first reported when a report is given, and kept when asked to.
    /// </summary>
    public class WarningProcessor : BriraLin.RAC.UserInterfaces.Common.FailuresPreprocessor.BaseFailuresPreprocessor
    {
        private readonly Action<string> report;
        private readonly bool keepWarnings;

        public WarningProcessor(string title, Action<string> report, bool keepWarnings)
        {
            this.report = report;
            this.keepWarnings = keepWarnings;
        }

        public override FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            if (report != null)
            {
                foreach (FailureMessageAccessor warning in failuresAccessor.GetFailureMessages(FailureSeverity.Warning))
                {
                    report(warning.GetDescriptionText());
                }
            }
            return keepWarnings ? FailureProcessingResult.Continue : base.PreprocessFailures(failuresAccessor);
        }
    }

    /// <summary>Lets only the given elements be picked.</summary>
    public class Selector<T> : ISelectionFilter where T : Element
    {
        private readonly HashSet<int> ids;

        public Selector(IEnumerable<T> elements)
        {
            ids = new HashSet<int>(elements.Where(e => e != null).Select(e => e.Id.IntegerValue));
        }

        public bool AllowElement(Element elem)
        {
            return elem != null && ids.Contains(elem.Id.IntegerValue);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }

    /// <summary>Shows, hides and makes transparent the elements in a view.</summary>
    public class ViewElementEditor
    {
        private readonly Document document;

        public ViewElementEditor(Document document)
        {
            this.document = document;
        }

        /// <summary>The elements are shown in the target view (and hidden in the source view when one is given).</summary>
        public void ChangeComponentViewIds(IList<Element> elements, ElementId fromViewId, ElementId toViewId)
        {
            ChangeComponentViewIds(elements.Select(e => e.Id).ToList(), fromViewId, toViewId);
        }

        public void ChangeComponentViewIds(IList<ElementId> elementIds, ElementId fromViewId, ElementId toViewId)
        {
            View from = fromViewId == null ? null : document.GetElement(fromViewId) as View;
            if (from != null)
            {
                from.HideElements(elementIds);
            }
            View to = document.GetElement(toViewId) as View;
            if (to != null)
            {
                to.UnhideElements(elementIds);
            }
        }

        /// <summary>The elements become see-through in the view (half transparent until an alpha is set), or opaque again.</summary>
        public void SetComponentElementsTransparent(IList<Element> elements, ElementId viewId, bool transparent)
        {
            View view = document.GetElement(viewId) as View;
            if (view == null) return;
            foreach (Element element in elements)
            {
                int transparency = view.GetElementOverrides(element.Id).Transparency;
                if (transparent && transparency == 0) transparency = 50;
                if (!transparent) transparency = 0;
                view.SetElementOverrides(element.Id, new OverrideGraphicSettings().SetSurfaceTransparency(transparency));
            }
        }

        /// <summary>The elements' alpha (255 opaque, 0 clear) in the view.</summary>
        public void SetComponentElementsAlpha(IList<Element> elements, ElementId viewId, short alpha)
        {
            View view = document.GetElement(viewId) as View;
            if (view == null) return;
            int transparency = Math.Max(0, Math.Min(100, (255 - alpha) * 100 / 255));
            foreach (Element element in elements)
            {
                view.SetElementOverrides(element.Id, new OverrideGraphicSettings().SetSurfaceTransparency(transparency));
            }
        }

        /// <summary>Views the new view takes over from; this product keeps no such table.</summary>
        public void AddTransDic(View source, View target)
        {
        }

        /// <summary>The element is shown or hidden in the active view.</summary>
        public void SetEmbedComponentVisible(Element element, IList<ElementType> types, bool visible, bool withTypes)
        {
            View view = document.ActiveView;
            if (view == null) return;
            var ids = new List<ElementId> { element.Id };
            if (visible) view.UnhideElements(ids);
            else view.HideElements(ids);
        }

        /// <summary>The elements are hidden (or shown again) in the view.</summary>
        public void SetElementsHidden(IList<Element> elements, bool phased, ElementId viewId, bool hidden)
        {
            View view = document.GetElement(viewId) as View;
            if (view == null) return;
            var ids = elements.Select(e => e.Id).ToList();
            if (hidden) view.HideElements(ids);
            else view.UnhideElements(ids);
        }
    }

    /// <summary>Look-ups and edits the view commands make on the document, its views and elements.</summary>
    public static class ViewCommandExtensions
    {
        public static ViewElementEditor Editor(this Document document)
        {
            return new ViewElementEditor(document);
        }

        /// <summary>The views of the type (templates left out).</summary>
        public static IEnumerable<View> LookupViews(this Document document, ViewType viewType)
        {
            return new FilteredElementCollector(document).OfClass(typeof(View)).Cast<View>().Where(v => !v.IsTemplate && v.ViewType == viewType);
        }

        public static IEnumerable<T> LookupElements<T>(this Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();
        }

        public static IEnumerable<Element> LookupElements(this Document document, BuiltInCategory category)
        {
            return new FilteredElementCollector(document).OfCategory(category).ToElements();
        }

        /// <summary>The model elements of the document (element types left out).</summary>
        public static IEnumerable<Element> GetChangedActiveElements(this Document document)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType().Where(e => e.Category != null);
        }

        /// <summary>The elements of the class in the category.</summary>
        public static IEnumerable<T> GetAllExtendedElements<T>(this Document document, ElementId categoryId) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>().Where(e => e.Category != null && e.Category.Id == categoryId);
        }

        /// <summary>The element's alpha in the view (255 opaque, 0 clear), from its transparency there.</summary>
        public static short CurrentColorAndAlpha(this Element element, ElementId viewId)
        {
            View view = element.Document.GetElement(viewId) as View;
            int transparency = view == null ? 0 : view.GetElementOverrides(element.Id).Transparency;
            return (short)(255 - transparency * 255 / 100);
        }

        /// <summary>Whether the element of the id is gone from the document.</summary>
        public static bool IsTemporaryDeletedElement(this Document document, ElementId id)
        {
            return document.GetElement(id) == null;
        }

        /// <summary>The elements hidden in the view.</summary>
        public static IList<Element> GetHiddenElements(this Document document, View view)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType().Where(e => e.IsHidden(view)).ToList();
        }

        /// <summary>The elements are hidden in the active view.</summary>
        public static void HideElements(this Document document, IList<Element> elements)
        {
            if (document.ActiveView != null && elements.Count > 0)
            {
                document.ActiveView.HideElements(elements.Select(e => e.Id).ToList());
            }
        }

        /// <summary>The view belongs to a level (a plan).</summary>
        public static bool IsLevelView(this View view)
        {
            return view.GenLevel != null;
        }

        /// <summary>The phase status of the view; this product keeps none (0).</summary>
        public static int GetPhaseStatus(this View view)
        {
            return 0;
        }

        /// <summary>The transaction hands its failures to the preprocessor.</summary>
        public static void SetFailuresPreprocessor(this Transaction transaction, IFailuresPreprocessor preprocessor)
        {
            transaction.SetFailureHandlingOptions(transaction.GetFailureHandlingOptions().SetFailuresPreprocessor(preprocessor));
        }

        public static void SetSectionBox(this View3D view, XYZ min, XYZ max)
        {
            view.SetSectionBox(new BoundingBoxXYZ { Min = min, Max = max });
        }

        /// <summary>The value rounded to the decimal places.</summary>
        public static double LeaveNoNum(this double value, int decimals)
        {
            return Math.Round(value, decimals);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items.ToList())
            {
                action(item);
            }
        }
    }
}
