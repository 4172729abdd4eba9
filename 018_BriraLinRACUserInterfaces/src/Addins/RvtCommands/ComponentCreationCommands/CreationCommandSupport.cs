using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// The progress of a creation command's layout: its last message and step, whether it runs and
    /// whether it was cancelled.
    /// </summary>
    public class ProgressableCreatorViewModel
    {
        public ProgressableCreatorViewModel()
        {
            ProgressViewModel = new CreatorProgressViewModel();
        }

        public CreatorProgressViewModel ProgressViewModel { get; private set; }

        /// <summary>
        /// Shows the step (current of total) and its message.
        /// </summary>
        public void RenewMessage(int current, int total, string message)
        {
            ProgressViewModel.Current = current;
            ProgressViewModel.Total = total;
            ProgressViewModel.Message = message;
            BriraLin.Log.LogUtil.Info(message);
        }
    }

    public class CreatorProgressViewModel
    {
        public bool IsCancelled { get; set; }

        public bool IsProgressing { get; set; }

        public int Current { get; set; }

        public int Total { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// A modal message of the creation commands.
    /// </summary>
    public class Modal
    {
        private readonly string _message;
        private readonly string _caption;

        private Modal(string message, string caption)
        {
            _message = message;
            _caption = caption;
        }

        public static Modal Create(string message, string caption)
        {
            return new Modal(message, caption);
        }

        public bool? ShowDialog()
        {
            MessageWindow.Show(_message, _caption, MessageWindowButtonType.OK, MessageWindowIconType.Info);
            return true;
        }
    }

    /// <summary>
    /// Texts of the creation commands.
    /// </summary>
    public static class SoftwareRelatedWords
    {
        public const string NO_COMPONENTS = "没有可布置的构件.";
    }

    /// <summary>
    /// Common texts and the prefix of what the creators make in a model.
    /// </summary>
    public static class CommonStrings
    {
        public const string CAPTION_TITLE = "提示";

        /// <summary>
        /// The prefix of the names of the materials and families the creators make.
        /// </summary>
        public const string COMPANY_CODE = "BriraLin";

        /// <summary>
        /// Whether the add-in runs for the cost program (its own families are cleared too).
        /// </summary>
        public const bool IS_ZAOJIA = false;
    }

    /// <summary>
    /// The product codes in the names of what the creators make.
    /// </summary>
    public static class SoftwareProductNameCodes
    {
        /// <summary>
        /// The modelling (安装/建模) creators.
        /// </summary>
        public const string AnJian = "AJ";

        /// <summary>
        /// The cost program.
        /// </summary>
        public const string ZaoJia = "ZJ";
    }

    /// <summary>
    /// Separates laid-out instances from the elements they were joined to.
    /// </summary>
    public static class InstanceUnJoinHelper
    {
        public static void UnJoin(Document document, IEnumerable<BriraLin.RvtWrapper.Core.DB.IFamilyInstance> instances)
        {
            foreach (var instance in instances)
            {
                var wrapper = instance as BriraLin.RvtWrapper.DB.Element;
                Element element = wrapper == null ? null : wrapper.RvtElement;
                if (element == null)
                {
                    continue;
                }
                foreach (ElementId joinedId in JoinGeometryUtils.GetJoinedElements(document, element).ToList())
                {
                    JoinGeometryUtils.UnjoinGeometry(document, element, document.GetElement(joinedId));
                }
            }
        }
    }

    /// <summary>
    /// Writes into a component's element the room it stands in.
    /// </summary>
    public static class RoomInstanceParamUpdater
    {
        /// <summary>
        /// The name of the room at the element's place goes into its 房间 parameter, where the
        /// element has one that can be written.
        /// </summary>
        public static void UpdateRoomValue(ModelInstance modelInstance)
        {
            var wrapper = modelInstance == null ? null : modelInstance.Instance as BriraLin.RvtWrapper.DB.Element;
            Element element = wrapper == null ? null : wrapper.RvtElement;
            Parameter roomParameter = element == null ? null : element.LookupParameter("房间");
            BoundingBoxXYZ box = element == null ? null : element.get_BoundingBox(null);
            if (roomParameter == null || roomParameter.IsReadOnly || box == null)
            {
                return;
            }
            XYZ middle = (box.Min + box.Max) / 2.0;
            Room room = new FilteredElementCollector(element.Document).OfCategory(BuiltInCategory.OST_Rooms).ToElements()
                .OfType<Room>().FirstOrDefault(r => r.IsPointInRoom(middle));
            if (room != null)
            {
                roomParameter.Set(room.Name);
            }
        }
    }

    /// <summary>
    /// Passes the elements that carry the named parameter (binding) with a value.
    /// </summary>
    public class BindingFilter : FilterRule
    {
        private readonly string _name;

        public BindingFilter(string name)
        {
            _name = name;
        }

        public override bool ElementPasses(Element element)
        {
            Parameter parameter = element.LookupParameter(_name);
            return parameter != null && parameter.HasValue;
        }
    }

    /// <summary>
    /// Collections of the document the creators clean and read.
    /// </summary>
    public static class FilteredElementCollectorUtils
    {
        public static ICollection<Element> GetElementsOfClassstOfCategory(Document document, Type type, BuiltInCategory category)
        {
            return new FilteredElementCollector(document).WherePasses(new ElementCategoryFilter(category)).ToElements()
                .Where(type.IsInstanceOfType).ToList();
        }

        public static ICollection<Element> GetElementsOfCategoryFamilyNameAndSymbolName(Document document, Type type, BuiltInCategory category)
        {
            return GetElementsOfClassstOfCategory(document, type, category);
        }

        /// <summary>
        /// Deletes the elements of the types (and of the category, when one is named) whose names
        /// start with the creators' prefix and that product code, and on which nothing depends.
        /// </summary>
        public static void RemoveByClass(Document document, string productCode, params object[] classesAndCategory)
        {
            var types = classesAndCategory.OfType<Type>().ToList();
            var categories = classesAndCategory.OfType<BuiltInCategory>().ToList();
            string prefix = CommonStrings.COMPANY_CODE + "公装_" + productCode;
            var doomed = new FilteredElementCollector(document).ToElements()
                .Where(e => e.Name != null && e.Name.StartsWith(prefix))
                .Where(e => types.Any(t => t.IsInstanceOfType(e)))
                .Where(e => categories.Count == 0 || (e.Category != null && categories.Any(c => (int)c == e.Category.Id.IntegerValue)))
                .Where(e => e.GetDependentElements(null).Count == 0)
                .Select(e => e.Id)
                .ToList();
            if (doomed.Count > 0)
            {
                document.Delete(doomed);
            }
        }

        public static IList<Element> WhereElementIsNotElementTyperByIds(Document document, IList<ElementId> ids)
        {
            return ids.Select(document.GetElement).Where(e => e != null && !(e is ElementType)).ToList();
        }
    }

    /// <summary>
    /// What an outside process handed the creators (the elements it processed and its
    /// parameters). No such process runs beside this add-in: its result is empty.
    /// </summary>
    public class ProcessHelper
    {
        private static readonly ProcessHelper instance = new ProcessHelper();

        private ProcessHelper()
        {
            ProcessResultFileParameter = new ProcessResultFileParameter();
            CurrentBaseElementIds = new List<ElementId>();
        }

        public static ProcessHelper Instance
        {
            get { return instance; }
        }

        public ProcessResultFileParameter ProcessResultFileParameter { get; private set; }

        public IList<ElementId> CurrentBaseElementIds { get; set; }

        public bool IsDesignModeType { get; set; }
    }

    public class ProcessResultFileParameter
    {
        public ProcessResultFileParameter()
        {
            NameAndElementIdInfos = new List<NameAndElementIdInfo>();
            ProcessParams = new ProcessParams();
        }

        public IList<NameAndElementIdInfo> NameAndElementIdInfos { get; private set; }

        public ProcessParams ProcessParams { get; private set; }
    }

    public class NameAndElementIdInfo
    {
        public Type ElementClass { get; set; }

        public int ElementId { get; set; }
    }

    public class ProcessParams
    {
        public bool IsPipeSketchDrawMode { get; set; }
    }

    /// <summary>
    /// The instance parameters an outside process wrote to a CSV file for the creators; none here.
    /// </summary>
    public class InstanceParamsHelper
    {
        private static readonly InstanceParamsHelper instance = new InstanceParamsHelper();

        public static InstanceParamsHelper Instance
        {
            get { return instance; }
        }

        public IDictionary<string, string> Values { get; private set; }

        public void SetValueByCSV()
        {
            Values = new Dictionary<string, string>();
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// The value of the object's property of that name; null when it has none.
        /// </summary>
        public static object GetValue(object target, string propertyName)
        {
            var property = target == null ? null : target.GetType().GetProperty(propertyName);
            return property == null ? null : property.GetValue(target, null);
        }
    }

    /// <summary>
    /// Element and document helpers of the creation commands.
    /// </summary>
    public static class CreationElementExtensions
    {
        public static void Delete(this Element element)
        {
            element.Document.Delete(element.Id);
        }

        /// <summary>
        /// The ids of the members of the element's assembly (a group of elements); none for other
        /// elements.
        /// </summary>
        public static ICollection<ElementId> GetAssemblyInstanceMemberIds(this Element element)
        {
            var assembly = element as Group;
            return assembly == null ? new List<ElementId>() : assembly.GetMemberIds();
        }

        /// <summary>
        /// The ids of a family instance's sub-components; none for other elements.
        /// </summary>
        public static ICollection<ElementId> GetSubComponentIds(this Element element)
        {
            var instance = element as FamilyInstance;
            return instance == null ? new List<ElementId>() : instance.GetSubComponentIds();
        }

        public static TEnum IntToEnum<TEnum>(this Category category)
        {
            return (TEnum)Enum.ToObject(typeof(TEnum), category == null ? -1 : category.Id.IntegerValue);
        }

        /// <summary>
        /// The components of the active project that stand for the elements.
        /// </summary>
        public static IList<ModelInstance> TranslateListModelInstance(this IEnumerable<ElementId> ids)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
            if (model == null)
            {
                return new List<ModelInstance>();
            }
            return ids.SelectMany(id => model.ModelComponentManager.GetModelInstances(id.IntegerValue.ToString())
                .Concat(RvtUtils.ActiveDocument == null || RvtUtils.ActiveDocument.GetElement(id) == null ? Enumerable.Empty<ModelInstance>()
                    : model.ModelComponentManager.GetModelInstances(RvtUtils.ActiveDocument.GetElement(id).UniqueId)))
                .Distinct().ToList();
        }

        /// <summary>
        /// The elements of the category that are not types.
        /// </summary>
        public static IList<Element> GetElements(this Document document, BuiltInCategory category)
        {
            return new FilteredElementCollector(document).OfCategory(category).WhereElementIsNotElementType().ToElements().ToList();
        }

        /// <summary>
        /// The name of the element's class.
        /// </summary>
        public static string GetElementType(this Element element)
        {
            return element.GetType().Name;
        }

        /// <summary>
        /// The elements the element depends on that pass the test.
        /// </summary>
        public static IList<ElementId> GetDependentElements(this Element element, Func<Element, bool> test)
        {
            return element.GetDependentElements((Autodesk.Revit.DB.ElementFilter)null).Where(id => test(element.Document.GetElement(id))).ToList();
        }

        /// <summary>
        /// The ids in both lists.
        /// </summary>
        public static IList<ElementId> IntersectElementIds(this IEnumerable<ElementId> ids, IEnumerable<ElementId> others)
        {
            var set = new HashSet<int>(others.Select(o => o.IntegerValue));
            return ids.Where(i => set.Contains(i.IntegerValue)).ToList();
        }

        /// <summary>
        /// Deletes the elements of those ids that still stand in the command's document.
        /// </summary>
        public static void DeleteRange(this IEnumerable<ElementId> ids)
        {
            Document document = RvtUtils.ActiveDocument;
            var standing = ids.Where(id => document != null && document.GetElement(id) != null).ToList();
            if (standing.Count > 0)
            {
                document.Delete(standing);
            }
        }

        /// <summary>
        /// The element the reference points at in the document.
        /// </summary>
        public static Element GetElement(this Reference reference, Document document)
        {
            return document.GetElement(reference);
        }

        /// <summary>
        /// Whether any item passes the test.
        /// </summary>
        public static bool MarkAny<TItem>(this IEnumerable<TItem> items, Func<TItem, bool> test)
        {
            return items.Any(test);
        }

        /// <summary>
        /// Brings the window to the top.
        /// </summary>
        public static void ActivateTopDocument(this System.Windows.Window window)
        {
            window.Activate();
        }
    }

    /// <summary>
    /// The host's window and the document the running creation command works in.
    /// </summary>
    public static class RvtUtils
    {
        public static Document ActiveDocument { get; set; }

        /// <summary>
        /// The document the running creation command works in, as the user sees it.
        /// </summary>
        public static UIDocument ActiveUIDocument { get; set; }

        /// <summary>
        /// The host's main window, the owner of the commands' windows.
        /// </summary>
        public static IntPtr MainWindowHandle
        {
            get { return System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle; }
        }

        /// <summary>
        /// The element of the reference when it is allowed; null otherwise.
        /// </summary>
        public static Element GetElement(bool allowed, Reference reference)
        {
            return allowed && ActiveDocument != null ? ActiveDocument.GetElement(reference) : null;
        }
    }

    /// <summary>
    /// Elements of the command's document by type.
    /// </summary>
    public static class RvtUtilities
    {
        /// <summary>
        /// The elements of that type in the command's document whose names are among the names.
        /// </summary>
        public static IList<TElement> InstancesOfTypeInActiveContext<TElement>(IEnumerable<string> names) where TElement : Element
        {
            Document document = RvtUtils.ActiveDocument;
            if (document == null)
            {
                return new List<TElement>();
            }
            var wanted = new HashSet<string>(names);
            return new FilteredElementCollector(document).OfClass(typeof(TElement)).ToElements().OfType<TElement>()
                .Where(e => wanted.Contains(e.Name)).ToList();
        }
    }

    /// <summary>
    /// Where a view looks: the corners of its zoom.
    /// </summary>
    public class CoordsTransform
    {
        public IList<XYZ> ZoomCorners { get; set; }
    }

    public static class CoordsTransformExtensions
    {
        /// <summary>
        /// The zoom of each open view of the document, by view.
        /// </summary>
        public static IDictionary<ElementId, CoordsTransform> StoreCoordsTransform(this UIDocument uiDocument)
        {
            return uiDocument.GetOpenUIViews().ToDictionary(v => v.ViewId, v => new CoordsTransform { ZoomCorners = v.GetZoomCorners() });
        }

        /// <summary>
        /// Puts each open view back to the zoom it had.
        /// </summary>
        public static void ApplyCoordsTransform(this UIDocument uiDocument, IDictionary<ElementId, CoordsTransform> stored)
        {
            foreach (UIView view in uiDocument.GetOpenUIViews())
            {
                CoordsTransform transform;
                if (stored != null && stored.TryGetValue(view.ViewId, out transform) && transform.ZoomCorners != null && transform.ZoomCorners.Count == 2)
                {
                    view.ZoomAndCenterRectangle(transform.ZoomCorners[0], transform.ZoomCorners[1]);
                }
            }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands
{
    /// <summary>
    /// What the add-in knows of the document a command runs in.
    /// </summary>
    public class RacContextService
    {
        private static readonly RacContextService instance = new RacContextService();

        public static RacContextService GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// The context of the document the running creation command works in.
        /// </summary>
        public RacDocumentContext CurrentDocumentContext
        {
            get { return new RacDocumentContext(RvtUtils.ActiveDocument); }
        }
    }

    public class RacDocumentContext
    {
        private readonly Document _document;

        public RacDocumentContext(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// The ids of the elements the active project's components stand for that the document
        /// no longer has (the components kept by element id).
        /// </summary>
        public ICollection<string> RemovedIds
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                IRevitModel model = manager == null ? null : manager.ActiveRevitModel;
                if (model == null || _document == null)
                {
                    return new List<string>();
                }
                int id;
                return model.ModelComponentManager.GetAllComponentInstances()
                    .Select(i => i.RvtId)
                    .Where(r => int.TryParse(r, out id) && _document.GetElement(new ElementId(id)) == null)
                    .Distinct().ToList();
            }
        }
    }
}
