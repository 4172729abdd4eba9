using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.Utils;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.FailurePreprocessor;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels;
using BriraLin.RvtWrapper.Core.Creation;
using IDocument = BriraLin.RvtWrapper.Core.DB.IDocument;
using IElement = BriraLin.RvtWrapper.Core.DB.IElement;
using IElementId = BriraLin.RvtWrapper.Core.DB.IElementId;
using ILine = BriraLin.RvtWrapper.Core.DB.ILine;
using WrapperXYZ = BriraLin.RvtWrapper.Core.DB.XYZ;

namespace BriraLin.RvtWrapper.Adapters
{
    /// <summary>
    /// The host objects behind the wrappers.
    /// </summary>
    public static class Adapter
    {
        /// <summary>
        /// The host document of a document (a wrapper's, or the host document itself).
        /// </summary>
        public static Document UnWrapDocument(object document)
        {
            var wrapper = document as BriraLin.RvtWrapper.DB.Document;
            return wrapper != null ? wrapper.RvtDocument : document as Document;
        }
    }
}

namespace BriraLin.RAC.Utility.Helper
{
    /// <summary>
    /// The kinds of things the project's managers hold.
    /// </summary>
    public static class CommonUtils
    {
        public static class Constants
        {
            public const string KIND_MODEL_INSTANCE = "ModelInstance";
            public const string KIND_PIPELINE_INSTANCE = "PipelineInstance";
        }
    }

    /// <summary>
    /// The mould creator's settings: the mould's thickness (feet), kept for the session.
    /// </summary>
    public class ZhuanMoSettings
    {
        private static readonly ZhuanMoSettings instance = new ZhuanMoSettings { ZhuanMoLength = 120 * 1 / 304.8 };

        public static ZhuanMoSettings Default
        {
            get { return instance; }
        }

        public double ZhuanMoLength { get; set; }

        /// <summary>
        /// The thickness last set (what the next layout uses).
        /// </summary>
        public double SavedZhuanMoLength { get; private set; }

        public void Save()
        {
            SavedZhuanMoLength = ZhuanMoLength;
        }
    }

    /// <summary>
    /// The elements of one id, as a filter.
    /// </summary>
    public class ElementIdEqualsFilter
    {
        public ElementIdEqualsFilter(IElementId id)
        {
            Id = id;
        }

        public IElementId Id { get; private set; }
    }

    /// <summary>
    /// The raft moulds' sealing boards (封板) made: per raft, its boards' element ids by the mould.
    /// </summary>
    public class FaBanFengBanMap : List<Dictionary<IElementId, IElementId>>
    {
        public IEnumerable<IEnumerable<IElementId>> Keys
        {
            get { return this.Select(d => d.Keys); }
        }
    }

    /// <summary>
    /// What the mould creator made: the elements of each component it made moulds for, and the
    /// sealing boards of the rafts.
    /// </summary>
    public static class CommandHelper
    {
        public static readonly IDictionary<Guid, IList<IElementId>> map = new Dictionary<Guid, IList<IElementId>>();

        public static readonly FaBanFengBanMap map_fabanfengban = new FaBanFengBanMap();
    }

    /// <summary>
    /// Transactions of the mould creator on host documents.
    /// </summary>
    public static class DocumentHelper
    {
        private static readonly IDictionary<Document, List<ElementId>> added = new Dictionary<Document, List<ElementId>>();

        /// <summary>
        /// The host document of a document.
        /// </summary>
        public static Document getDocument(IDocument document)
        {
            return BriraLin.RvtWrapper.Adapters.Adapter.UnWrapDocument(document);
        }

        /// <summary>
        /// Runs the work; when it fails, once more (the second failure is thrown).
        /// </summary>
        public static void RetryTransaction(Action work, Transactor transactor)
        {
            try
            {
                work();
            }
            catch (Exception)
            {
                work();
            }
        }

        /// <summary>
        /// Warnings of the transaction are dealt with as they come (the mould preprocessor deletes them).
        /// </summary>
        public static void dealTransWarningsRightNow(Transaction transaction)
        {
            transaction.SetFailureHandlingOptions(transaction.GetFailureHandlingOptions().SetFailuresPreprocessor(new ZhuanMoFailuresPreprocessor()));
        }

        /// <summary>
        /// The elements the creator added that are no longer valid (failed) before the transaction
        /// commits.
        /// </summary>
        public static void PreviewCommit(out IList<Element> failed, Transaction transaction)
        {
            failed = added.SelectMany(p => p.Value.Select(id => p.Key.GetElement(id))).Where(e => e != null && !e.IsValidObject).ToList();
        }

        /// <summary>
        /// The ids of the elements the creator added to the document.
        /// </summary>
        public static IList<ElementId> AddedIds(Document document)
        {
            List<ElementId> ids;
            if (!added.TryGetValue(document, out ids))
            {
                added.Add(document, ids = new List<ElementId>());
            }
            return ids;
        }
    }

    /// <summary>
    /// The moulds made join the project: each mould component under the component it was made for.
    /// </summary>
    public static class InstanceHelper
    {
        public static void Commit(IList<ZhuanMoCreatorViewModel.ZhuanMoModel> models)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.ActiveRevitModel;
            if (model == null) return;
            foreach (var zhuanMo in models)
            {
                ModelInstance mould = zhuanMo.ZhuanMoInstance;
                ModelInstance parent = zhuanMo.ParentInstance;
                if (mould == null || model.ModelComponentManager.GetComponentInstance(mould.Id) != null) continue;
                if (parent != null)
                {
                    mould.SetParent(parent);
                    parent.AddChild(mould);
                }
                model.ModelComponentManager.AddComponentInstance(mould);
            }
        }
    }

    /// <summary>
    /// The host's transaction runner (its document's transactions are committed through it).
    /// </summary>
    public class Transactor
    {
    }

    /// <summary>
    /// The transaction runners of the creation application.
    /// </summary>
    public class Transactors
    {
        private static readonly Transactors instance = new Transactors();

        public static Transactors Instance
        {
            get { return instance; }
        }

        public Transactor Transactor { get; private set; } = new Transactor();
    }

    /// <summary>
    /// The creation application's factory of geometry and points.
    /// </summary>
    public class CreationFactory
    {
        /// <summary>
        /// The geometry of the element the reference is of.
        /// </summary>
        public GeometryElement GetGeometryObjectFromReference(ElementReference reference, Transform transform)
        {
            var element = reference.Element as BriraLin.RvtWrapper.DB.Element;
            var geometry = element == null ? null : element.RvtElement.get_Geometry(new Options());
            return geometry == null ? null : geometry.GetTransformed(transform);
        }

        public WrapperXYZ NewXYZ()
        {
            return new WrapperXYZ(0, 0, 0);
        }
    }

    /// <summary>
    /// A reference to a whole element.
    /// </summary>
    public class ElementReference
    {
        public ElementReference(IElement element)
        {
            Element = element;
        }

        public IElement Element { get; private set; }
    }

    /// <summary>
    /// The host application's commands.
    /// </summary>
    public class AppCommands
    {
        private readonly Document document;

        public AppCommands(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// The model is brought up to date (regenerated) when a transaction is open on it.
        /// </summary>
        public void Refresh()
        {
            if (document != null && document.IsModifiable) document.Regenerate();
        }
    }

    /// <summary>
    /// A group of elements made as an assembly, under a type name.
    /// </summary>
    public class AssemblyGroup
    {
        private readonly Group group;

        public AssemblyGroup(Group group)
        {
            this.group = group;
        }

        public string AssemblyTypeName
        {
            get { return group.GroupType.Name; }
            set { group.GroupType.Name = value; }
        }
    }

    /// <summary>
    /// A component's children with their properties.
    /// </summary>
    public class ComponentWithChildren
    {
        public ComponentWithChildren(IEnumerable<KeyValuePair<object, object>> children)
        {
            childAndProperty = children.ToList();
        }

        public IList<KeyValuePair<object, object>> childAndProperty { get; private set; }
    }

    /// <summary>
    /// What the project knows of an element: the component it is.
    /// </summary>
    public class ElementProperty
    {
        public Guid RACComponentID { get; set; }
    }

    /// <summary>
    /// The mould types made in a document.
    /// </summary>
    public class MouldTypeFactory
    {
        private readonly Document document;

        public MouldTypeFactory(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// The mould's own type, named for the component it is made for.
        /// </summary>
        public ElementType NewZhuanMoType(Element mould, Element parent, WrapperXYZ up, WrapperXYZ hand, WrapperXYZ facing)
        {
            var type = document.GetElement(mould.GetTypeId()) as ElementType;
            if (type == null || parent == null) return type;
            return type.Duplicate("砖模_" + parent.Name + "_" + mould.Id.IntegerValue) as ElementType;
        }
    }

    /// <summary>
    /// What the mould creator reads and does on the project and its documents.
    /// </summary>
    public static class ZhuanMoExtensions
    {
        private static readonly ConditionalWeakTable<GeometryElement, List<GeometryObject>> addedGeometry = new ConditionalWeakTable<GeometryElement, List<GeometryObject>>();
        private static readonly List<DateTime> componentGroupHistory = new List<DateTime>();

        private static IRevitModelManager ModelManager
        {
            get { return MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>(); }
        }

        private static IModelComponentManager Components
        {
            get
            {
                var manager = ModelManager;
                return manager == null || manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelComponentManager;
            }
        }

        /// <summary>
        /// The document the creation works on: the active project's.
        /// </summary>
        public static IDocument ActiveDocument(this ICreationApplication application)
        {
            var manager = ModelManager;
            return manager == null ? null : manager.Document;
        }

        public static CreationFactory Create(this ICreationApplication application)
        {
            return new CreationFactory();
        }

        public static Transactors Transactors(this ICreationApplication application)
        {
            return Helper.Transactors.Instance;
        }

        public static AppCommands AppCommands(this ICreationApplication application)
        {
            return new AppCommands(DocumentHelper.getDocument(application.ActiveDocument()));
        }

        public static ElementReference GetReference(this IElement element)
        {
            return new ElementReference(element);
        }

        public static bool IsSolid(this GeometryObject geometry)
        {
            var solid = geometry as Solid;
            return solid != null && solid.Volume > 0;
        }

        public static Solid AsSolid(this GeometryObject geometry)
        {
            return geometry as Solid;
        }

        /// <summary>
        /// A copy of the component (of its define, on its element), not in the project.
        /// </summary>
        public static ModelInstance Clone2(this ModelInstance instance)
        {
            return new ModelInstance(instance.RvtId, instance.ComponentDef) { Name = instance.Name };
        }

        /// <summary>
        /// The component's element in the active project's document.
        /// </summary>
        public static IElement ToInstance(this ModelInstance instance)
        {
            return instance.ToRevitSelfElement();
        }

        public static IElement ToRevitSelfElement(this ModelInstance instance)
        {
            var components = Components;
            return components == null || instance == null ? null : components.GetRevitElement(instance);
        }

        /// <summary>
        /// The direction as a unit vector, the point as it is.
        /// </summary>
        public static WrapperXYZ toRevitVector(this WrapperXYZ direction)
        {
            return direction.Normalize();
        }

        public static WrapperXYZ toRevitPoint(this WrapperXYZ point)
        {
            return point;
        }

        /// <summary>
        /// Whether the text holds each of the other's comma-separated parts.
        /// </summary>
        public static bool ContainEach(this string text, string parts)
        {
            if (text == null || parts == null) return false;
            return parts.Split(',').Where(p => p.Length > 0).All(text.Contains);
        }

        /// <summary>
        /// The component's children with their properties (set by hand).
        /// </summary>
        public static ComponentWithChildren getCompWithModelInstance(this IModelComponentManager manager, ModelInstance instance)
        {
            var model = ModelManager == null ? null : ModelManager.ActiveRevitModel;
            if (model == null || instance.ChildrenIds == null || instance.ChildrenIds.Count == 0) return null;
            return new ComponentWithChildren(instance.ChildrenIds.Select(id => manager.GetComponentInstance(id)).Where(c => c != null)
                .Select(c => new KeyValuePair<object, object>(c, model.ComponentPropertyMgr.GetInstancePropertyMap(c.Id, true))));
        }

        /// <summary>
        /// The project's thing of a kind by its id (a component).
        /// </summary>
        public static ModelInstance try_fetch_itself(this IRevitModelManager manager, string kind, Guid id)
        {
            var components = Components;
            return kind != CommonUtils.Constants.KIND_MODEL_INSTANCE || components == null ? null : components.GetComponentInstance(id);
        }

        /// <summary>
        /// Whether the project has a thing of a kind on the element of the id (a component; this
        /// product has no pipelines).
        /// </summary>
        public static bool containsKey(this IRevitModelManager manager, string kind, string elementId)
        {
            var components = Components;
            if (kind != CommonUtils.Constants.KIND_MODEL_INSTANCE || components == null || manager.Document == null) return false;
            var element = manager.Document.GetAllElements().FirstOrDefault(e => e.Id.IntegerValue.ToString() == elementId);
            return element != null && components.GetModelInstances(element.UniqueId).Count > 0;
        }

        /// <summary>
        /// Moves the element of the component on the element of the id by the difference of the points.
        /// </summary>
        public static void TryMoveModel(this IRevitModelManager manager, string elementId, WrapperXYZ from, WrapperXYZ to)
        {
            var components = Components;
            var host = components == null || manager.Document == null ? null : manager.Document.GetAllElements().FirstOrDefault(e => e.Id.IntegerValue.ToString() == elementId);
            var instance = host == null ? null : components.GetModelInstances(host.UniqueId).FirstOrDefault();
            var element = instance == null ? null : components.GetRevitElement(instance);
            if (element != null && element.Location != null)
            {
                element.Location.Move(to.Subtract(from));
            }
        }

        /// <summary>
        /// Whether the line is one of a model line the creator added to the document.
        /// </summary>
        public static bool IsNewlyCreatedBy(this ILine line, Document document)
        {
            return CurveElementOf(line, document, DocumentHelper.AddedIds(document)) != null;
        }

        /// <summary>
        /// Moves an end (the end, or the start) of the model line the line is of to the point.
        /// </summary>
        public static void ChangeEnd(this ILine line, Document document, WrapperXYZ point, bool atEnd)
        {
            var element = CurveElementOf(line, document, null);
            if (element == null) return;
            var start = element.GeometryCurve.GetEndPoint(0);
            var end = element.GeometryCurve.GetEndPoint(1);
            var moved = new XYZ(point.X, point.Y, point.Z);
            element.GeometryCurve = atEnd ? Line.CreateBound(start, moved) : Line.CreateBound(moved, end);
        }

        public static void AddGeometricObject(this GeometryElement geometry, ILine line)
        {
            var start = line.GetEndPoint(0);
            var end = line.GetEndPoint(1);
            addedGeometry.GetOrCreateValue(geometry).Add(Line.CreateBound(new XYZ(start.X, start.Y, start.Z), new XYZ(end.X, end.Y, end.Z)));
        }

        public static void SetShape(this DirectShape shape, GeometryElement geometry)
        {
            shape.SetShape(geometry.Concat(addedGeometry.GetOrCreateValue(geometry)).ToList());
            DocumentHelper.AddedIds(shape.Document).Add(shape.Id);
        }

        public static IElementId toRaacELementId(this ElementId id)
        {
            var application = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<ICreationApplication>();
            return application == null ? null : application.NewElementId(id.IntegerValue);
        }

        /// <summary>
        /// The element becomes a component of the project: under the define of the component of
        /// the id, with it as parent.
        /// </summary>
        public static void CreateInfomationComponent(this Document document, IElementId elementId, Guid componentId, string kind, bool asChild)
        {
            new BriraLin.RvtWrapper.DB.Document(document).CreateInfomationComponent(elementId, componentId, kind, asChild);
        }

        public static void CreateInfomationComponent(this IDocument document, IElementId elementId, Guid componentId, string kind, bool asChild)
        {
            var components = Components;
            var owner = components == null ? null : components.GetComponentInstance(componentId);
            var element = elementId == null ? null : document.GetElement(elementId);
            if (owner == null || element == null || kind != CommonUtils.Constants.KIND_MODEL_INSTANCE) return;
            var instance = components.CreateComponentInstance(element.UniqueId, owner.ComponentDef as ModelDefine);
            if (asChild)
            {
                instance.SetParent(owner);
                owner.AddChild(instance);
            }
            components.AddComponentInstance(instance);
        }

        public static void Commit(this Transaction transaction, Transactor transactor, string name)
        {
            transaction.Commit();
        }

        /// <summary>
        /// The element among the ids whose component is the one of the id (as text).
        /// </summary>
        public static Element GetElement(this Document document, IList<ElementId> ids, string componentId)
        {
            var components = Components;
            Guid id;
            var instance = components == null || !Guid.TryParse(componentId, out id) ? null : components.GetComponentInstance(id);
            return instance == null ? null : ids.Select(document.GetElement).FirstOrDefault(e => e != null && e.UniqueId == instance.RvtId);
        }

        public static IList<ElementId> GetElementIdsOfAddedElements(this Document document)
        {
            return DocumentHelper.AddedIds(document);
        }

        /// <summary>
        /// The element of the component of the id.
        /// </summary>
        public static ElementId ToElementId(this Guid componentId)
        {
            var components = Components;
            var instance = components == null ? null : components.GetComponentInstance(componentId);
            var element = instance == null ? null : components.GetRevitElement(instance);
            return element == null ? ElementId.InvalidElementId : new ElementId(element.Id.IntegerValue);
        }

        public static MouldTypeFactory New2(this Document document)
        {
            return new MouldTypeFactory(document);
        }

        /// <summary>
        /// A change of the component groups is noted (when it was made).
        /// </summary>
        public static void new_history_cg(this IComponentGroupManager manager)
        {
            componentGroupHistory.Add(DateTime.Now);
        }

        /// <summary>
        /// The elements as one assembly (a group); the excluded ones are left out.
        /// </summary>
        public static AssemblyGroup NewAssemblyInstance(this Autodesk.Revit.Creation.Document creation, IList<ElementId> ids, IList<ElementId> excluded)
        {
            return new AssemblyGroup(creation.NewGroup(ids.Except(excluded).ToList()));
        }

        /// <summary>
        /// The selection of the active view of the document.
        /// </summary>
        public static DocumentSelection Selection(this Document document)
        {
            return new DocumentSelection(SelectionChangedWatcherHost.ActiveUIDocument(document));
        }

        public static ModelInstance GetModelInstance(this Element element)
        {
            var components = Components;
            return components == null ? null : components.GetModelInstances(element.UniqueId).FirstOrDefault();
        }

        public static IEnumerable<IElementId> GetElements(this IDocument document, ElementIdEqualsFilter filter, bool instancesOnly)
        {
            return document.GetAllElements().Where(e => e.Id.IntegerValue == filter.Id.IntegerValue).Select(e => e.Id);
        }

        public static IEnumerable<IElement> GetElement(this IDocument document, IList<IElementId> ids)
        {
            return ids.Select(document.GetElement).Where(e => e != null);
        }

        /// <summary>
        /// The groups of the document.
        /// </summary>
        public static List<IElementId> GroupIds(this IDocument document)
        {
            return document.GetAllElements().Where(e => e is BriraLin.RvtWrapper.Core.DB.IGroup).Select(e => e.Id).ToList();
        }

        /// <summary>
        /// The members of a group.
        /// </summary>
        public static IEnumerable<IElementId> LinkElementIds(this IElement group)
        {
            var members = group as BriraLin.RvtWrapper.Core.DB.IGroup;
            return members == null ? new List<IElementId>() : members.GetMemberIds();
        }

        public static IElement GetElement(this IElementId id, IDocument document)
        {
            return document.GetElement(id);
        }

        /// <summary>
        /// The component the element is (an empty id when none).
        /// </summary>
        public static ElementProperty GetProperty(this IElement element)
        {
            var components = Components;
            var instance = components == null ? null : components.GetModelInstance(element);
            return new ElementProperty { RACComponentID = instance == null ? Guid.Empty : instance.Id };
        }

        /// <summary>
        /// A raft's mould makes its sealing board: the pair of the mould's element and the raft's is
        /// noted.
        /// </summary>
        public static void CreateFaBanFengBan(this ModelInstance mould)
        {
            var components = Components;
            var parent = components == null ? null : components.GetComponentInstance(mould.ParentId);
            var mouldElement = mould.ToRevitSelfElement();
            var parentElement = parent == null ? null : parent.ToRevitSelfElement();
            if (mouldElement == null || parentElement == null) return;
            CommandHelper.map_fabanfengban.Add(new Dictionary<IElementId, IElementId> { { mouldElement.Id, parentElement.Id } });
        }

        private static CurveElement CurveElementOf(ILine line, Document document, IList<ElementId> among)
        {
            var start = line.GetEndPoint(0);
            var end = line.GetEndPoint(1);
            var candidates = among == null ? new FilteredElementCollector(document).OfClass(typeof(CurveElement)).Cast<CurveElement>()
                : among.Select(document.GetElement).OfType<CurveElement>();
            return candidates.FirstOrDefault(c => c.GeometryCurve != null
                && c.GeometryCurve.GetEndPoint(0).IsAlmostEqualTo(new XYZ(start.X, start.Y, start.Z))
                && c.GeometryCurve.GetEndPoint(1).IsAlmostEqualTo(new XYZ(end.X, end.Y, end.Z)));
        }
    }

    /// <summary>
    /// The selected elements of a document's active view.
    /// </summary>
    public class DocumentSelection
    {
        public DocumentSelection(Autodesk.Revit.UI.UIDocument uiDocument)
        {
            Elements = uiDocument == null ? new List<Element>()
                : uiDocument.Selection.GetElementIds().Select(uiDocument.Document.GetElement).Where(e => e != null).ToList();
        }

        public IList<Element> Elements { get; private set; }
    }

    /// <summary>
    /// The active view's document of the host, as the add-in's selection watcher follows it.
    /// </summary>
    internal static class SelectionChangedWatcherHost
    {
        public static Autodesk.Revit.UI.UIDocument ActiveUIDocument(Document document)
        {
            var watcher = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<SelectionChangedWatcher>();
            var uiDocument = watcher == null ? null : watcher.ActiveUIDocument;
            return uiDocument != null && uiDocument.Document == document ? uiDocument : null;
        }
    }
}
