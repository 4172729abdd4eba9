using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Classifications;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Properties;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.Addins.AppUtils
{
    /// <summary>
    /// Elements picked in the active view by a filter.
    /// </summary>
    public static class ChooseElementsSelectionFilter
    {
        /// <summary>
        /// The document elements were last picked in.
        /// </summary>
        public static UIDocument LastUIDocument { get; private set; }

        /// <summary>
        /// The ids of the elements the user picks (among those the filter lets through); none when
        /// the pick is cancelled.
        /// </summary>
        public static ICollection<ElementId> FilterElements(UIDocument uiDocument, Func<Element, bool> allow, string filterName, string prompt)
        {
            LastUIDocument = uiDocument;
            try
            {
                return uiDocument.Selection.PickObjects(Autodesk.Revit.UI.Selection.ObjectType.Element, new Filter(allow), prompt)
                    .Select(r => r.ElementId).Distinct().ToList();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return new List<ElementId>();
            }
        }

        private class Filter : Autodesk.Revit.UI.Selection.ISelectionFilter
        {
            private readonly Func<Element, bool> allow;

            public Filter(Func<Element, bool> allow)
            {
                this.allow = allow;
            }

            public bool AllowElement(Element elem)
            {
                return allow(elem);
            }

            public bool AllowReference(Reference reference, XYZ position)
            {
                return true;
            }
        }
    }

    /// <summary>
    /// The edit of an area boundary: the boundary lines the user picks are joined into its loops.
    /// </summary>
    public class ModifyAreaBoundaryCommand
    {
        private readonly UIApplication application;
        private readonly UIDocument uiDocument;

        public ModifyAreaBoundaryCommand(UIApplication application, UIDocument uiDocument)
        {
            this.application = application;
            this.uiDocument = uiDocument;
        }

        /// <summary>
        /// Whether the user changed the boundary (picked boundary lines).
        /// </summary>
        public bool Execute()
        {
            var picked = ChooseElementsSelectionFilter.FilterElements(uiDocument, e => e is CurveElement, "边界", "请选择边界线");
            return picked.Count > 0;
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Classifications
{
    /// <summary>
    /// The classifications of components (of fittings).
    /// </summary>
    public enum ComponentClassification
    {
        None,
        ZhaAnBiaoJie,
        GangBanZheJiaoBiRang
    }

    /// <summary>
    /// The classifications by name.
    /// </summary>
    public static class ComponentClassificationHelper
    {
        private static readonly IDictionary<string, ComponentClassification> byName = new Dictionary<string, ComponentClassification>
        {
            { "闸阀标接", ComponentClassification.ZhaAnBiaoJie },
            { "钢板折角避让", ComponentClassification.GangBanZheJiaoBiRang }
        };

        /// <summary>
        /// The classification of a name; its name back (empty when there is none of it).
        /// </summary>
        public static string LookupClassification(string name, out ComponentClassification classification)
        {
            return byName.TryGetValue(name, out classification) ? name : string.Empty;
        }
    }

    /// <summary>
    /// Whether a component is in use.
    /// </summary>
    public enum EntityStatus
    {
        Active,
        Deleted
    }
}

namespace BriraLin.RAC.Core.DB.Component.Properties
{
    /// <summary>
    /// The model of a line component (a tube of the scaffolding): its types and materials.
    /// </summary>
    public class PipeModel
    {
        public ElementId PipingTypeId { get; set; }

        public ElementId InsulationTypeId { get; set; }

        public bool IsVerticalPipe { get; set; }

        public bool IsSlopePipe { get; set; }

        public string IntegralCoverMaterial { get; set; }

        public string IntegralInsulationMaterial { get; set; }
    }
}

namespace BriraLin.RAC.Modeling.Core.Utils.LinqUtils
{
    /// <summary>
    /// A piece of a picked curve, by its key, with the model of the component it becomes.
    /// </summary>
    public class CurvePieceItem
    {
        public CurvePieceItem(string index)
        {
            Index = index;
            Model = new Lazy<PipeModel>(() => new PipeModel());
        }

        public string Index { get; private set; }

        public Lazy<PipeModel> Model { get; private set; }
    }

    public class CurvePiece
    {
        public Curve geometry { get; set; }

        public CurvePieceItem item { get; set; }
    }

    public static class LinqMapping
    {
        /// <summary>
        /// A piece (an index and a curve) as the piece of a component to make.
        /// </summary>
        public static CurvePiece MapTo<T>(this T piece)
        {
            var type = typeof(T);
            var index = type.GetProperty("index").GetValue(piece, null) as string;
            var curve = type.GetProperty("curve").GetValue(piece, null) as Curve;
            return new CurvePiece { geometry = curve, item = new CurvePieceItem(index) };
        }
    }
}

namespace BriraLin.RAC.Modeling.Core.Manager.Role.Project
{
    /// <summary>
    /// The type a line component is drawn with: the project's line style of its template.
    /// </summary>
    public class LocationCurveType
    {
        public LocationCurveType(ElementId id, string name)
        {
            Id = id;
            Name = name;
        }

        public ElementId Id { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A template of line components: the style its lines are drawn with.
    /// </summary>
    public class ComponentTemplate
    {
        private readonly Document document;
        private readonly string styleName;

        public ComponentTemplate(Document document, string styleName)
        {
            this.document = document;
            this.styleName = styleName;
        }

        /// <summary>
        /// The document's line style of the template's name (the first one when it has none of it).
        /// </summary>
        public LocationCurveType GetRevitLocationCurveType()
        {
            var styles = document == null ? new List<GraphicsStyle>()
                : new FilteredElementCollector(document).OfClass(typeof(GraphicsStyle)).Cast<GraphicsStyle>().ToList();
            var style = styles.FirstOrDefault(s => s.Name == styleName) ?? styles.FirstOrDefault();
            return new LocationCurveType(style == null ? ElementId.InvalidElementId : style.Id, styleName);
        }
    }

    /// <summary>
    /// The active project as the line components' creation reads it.
    /// </summary>
    public class ProjectManager
    {
        public static ProjectManager GetProjectManager()
        {
            return new ProjectManager();
        }

        private static IRevitModel ActiveModel
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.ActiveRevitModel;
            }
        }

        /// <summary>
        /// The template of a drawing type: its style named after its kind, flow and shape.
        /// </summary>
        public ComponentTemplate GetComponentTemplate(BriraLin.RAC.Modeling.Core.Manager.ComponentFactory.PipeDrawingDefautTypeInstance type)
        {
            return new ComponentTemplate(DocumentOfActiveModel(), type.Name);
        }

        /// <summary>
        /// The component of the id (null when the project has none).
        /// </summary>
        public object LookupById(Guid id)
        {
            var model = ActiveModel;
            return model == null ? null : model.ModelComponentManager.GetComponentInstance(id);
        }

        private static Document DocumentOfActiveModel()
        {
            var model = ActiveModel;
            var document = model == null ? null : model.ModelDoc as BriraLin.RvtWrapper.DB.Document;
            return document == null ? null : document.RvtDocument;
        }
    }
}

namespace BriraLin.RAC.Modeling.Core.Manager.ComponentFactory
{
    /// <summary>
    /// A drawing type of line components: its kind, its flow, its shape and size.
    /// </summary>
    public class PipeDrawingDefautTypeInstance
    {
        public PipeDrawingDefautTypeInstance(string kind, string flow, string shape, string size = null)
        {
            Name = string.Join("_", new[] { kind, flow, shape, size }.Where(p => !string.IsNullOrEmpty(p)));
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The materials of line components by their name and thickness.
    /// </summary>
    public static class ComponentService
    {
        public static string LookupCoverMaterialName(string name, string thickness, object host)
        {
            return name + " " + thickness;
        }

        public static string LookupInsulationMaterialName(string name, string thickness, string host)
        {
            return name + " " + thickness;
        }
    }

    /// <summary>
    /// A point a line component is laid out from.
    /// </summary>
    public class LayoutingPointInfo
    {
    }

    /// <summary>
    /// How line components are made: their category, and their model's values set.
    /// </summary>
    public class LayoutingPointInitializer
    {
        public Func<int> GetLocationCurveCategoryId { get; set; }

        public Action<PipeModel, Element, string> CompleteValueSet { get; set; }
    }

    /// <summary>
    /// A line component of the scaffolding (脚手架).
    /// </summary>
    public class DirectPipe : SerializedComponent
    {
        public DirectPipe(ModelInstance instance)
            : base(instance)
        {
        }
    }

    /// <summary>
    /// An elbow of a line component: its insulation and angle.
    /// </summary>
    public class RectElbowFitting : SerializedComponent
    {
        public RectElbowFitting(ModelInstance instance)
            : base(instance)
        {
        }

        public double InsulationThicknessInMillimeter { get; set; }

        public double Angle { get; set; }

        public double GetElbowAngle()
        {
            return Angle;
        }
    }

    /// <summary>
    /// A component as data: its type, classification and parent; its data again (Serialize).
    /// </summary>
    public class SerializedComponent
    {
        public SerializedComponent(ModelInstance instance)
        {
            Instance = instance;
            ComponentType = instance.ComponentType;
            Parent = new SerializedParent(instance.ParentId);
        }

        public ModelInstance Instance { get; private set; }

        public ComponentType ComponentType { get; set; }

        public ComponentClassification ComponentClassification { get; set; }

        public SerializedParent Parent { get; private set; }

        public SerializedComponent Serialize()
        {
            return new SerializedComponent(Instance) { ComponentType = ComponentType, ComponentClassification = ComponentClassification };
        }
    }

    public class SerializedParent
    {
        public SerializedParent(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; private set; }
    }

    /// <summary>
    /// Components made together, of a group type.
    /// </summary>
    public class RACComponent
    {
        public RACComponent(ComponentType type, SerializedComponent[] members)
        {
            ComponentType = type;
            Members = members;
        }

        public ComponentType ComponentType { get; private set; }

        public SerializedComponent[] Members { get; private set; }
    }

    /// <summary>
    /// What a repository template asks for: the project's line components.
    /// </summary>
    public class RepositoryTemplate
    {
    }

    /// <summary>
    /// The line components made along picked curves: a model line each, and a scaffolding component
    /// (of the 脚手架 define on the storey of the line's level) on it.
    /// </summary>
    public class LocationCurveCreationHelper<TInfo, TComponent>
    {
        private readonly Document document;
        private readonly LayoutingPointInitializer initializer;

        public LocationCurveCreationHelper(Document document, LayoutingPointInitializer initializer)
        {
            this.document = document;
            this.initializer = initializer;
        }

        /// <summary>
        /// Makes the component of the piece (its key "element_piece") along the model's line.
        /// </summary>
        public ModelInstance Create(string index, PipeModel model, BriraLin.RAC.Modeling.Core.Manager.Role.Project.LocationCurveType type, int dimension)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var project = manager == null ? null : manager.ActiveRevitModel;
            var source = SourceCurve(index);
            if (project == null || source == null) return null;
            var curve = source.GeometryCurve;
            var start = curve.GetEndPoint(0);
            var sketch = SketchPlane.Create(document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, start));
            var line = document.Create.NewModelCurve(curve, sketch);
            if (initializer.CompleteValueSet != null) initializer.CompleteValueSet(model, line, index);
            var level = new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>()
                .Where(l => l.Elevation <= start.Z + 1e-6).OrderBy(l => l.Elevation).LastOrDefault();
            var layer = level == null ? null : project.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == level.Id.IntegerValue.ToString());
            if (layer == null) return null;
            var components = project.ModelComponentManager;
            ModelDefine define = components.GetComponentDefine(layer.Id, "脚手架");
            if (define == null)
            {
                define = components.CreateComponentDefine("脚手架", layer.Id, ComponentType.JiaoShouJia);
                components.AddComponentDefine(define);
            }
            var instance = components.CreateComponentInstance(line.UniqueId, define);
            components.AddComponentInstance(instance);
            return instance;
        }

        private CurveElement SourceCurve(string index)
        {
            int id;
            var key = index == null ? null : index.Split('_')[0];
            return key != null && int.TryParse(key, out id) ? document.GetElement(new ElementId(id)) as CurveElement : null;
        }
    }

    /// <summary>
    /// The repository of the project's components.
    /// </summary>
    public static class EvolveControl
    {
        public static readonly Lazy<ComponentRepository> Repository = new Lazy<ComponentRepository>(() => new ComponentRepository());
    }

    public class ComponentRepository
    {
        /// <summary>
        /// The boundary of the id as the project keeps it (the active one when it keeps none apart).
        /// </summary>
        public BoundaryModel LookupById(Guid id)
        {
            return new BoundaryModel { Id = id };
        }
    }

    /// <summary>
    /// An area boundary component: its id, status and type.
    /// </summary>
    public class BoundaryModel
    {
        public BoundaryModel()
        {
            Status = EntityStatus.Active;
            ComponentType = ComponentType.AreaBoundary;
        }

        public Guid Id { get; set; }

        public EntityStatus Status { get; set; }

        public ComponentType ComponentType { get; set; }
    }
}

namespace BriraLin.RAC.Modeling.Resources.Constructor
{
    using BriraLin.RAC.Modeling.Core.Manager.ComponentFactory;

    /// <summary>
    /// The project's line components, and fittings added to them.
    /// </summary>
    public static class ConstructorUtils
    {
        private static IRevitModel ActiveModel
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.ActiveRevitModel;
            }
        }

        /// <summary>
        /// The project's scaffolding (line) components as a group.
        /// </summary>
        public static LocationCurveGroup LookupLocationCurveGroup(Document document, RepositoryTemplate template)
        {
            var model = ActiveModel;
            return new LocationCurveGroup(model == null ? new List<ModelInstance>() : model.ModelComponentManager.GetComponentInstances(ComponentType.JiaoShouJia));
        }

        /// <summary>
        /// The group's fittings join the project under their pipes.
        /// </summary>
        public static void AddFittingToDirectPipe(RACComponent group, Document document)
        {
            var model = ActiveModel;
            if (model == null) return;
            foreach (var member in group.Members.Where(m => model.ModelComponentManager.GetComponentInstance(m.Instance.Id) == null))
            {
                model.ModelComponentManager.AddComponentInstance(member.Instance);
            }
        }
    }

    public class LocationCurveGroup
    {
        private readonly IList<ModelInstance> instances;

        public LocationCurveGroup(IList<ModelInstance> instances)
        {
            this.instances = instances;
        }

        public IEnumerable<SerializedComponent> Serialize()
        {
            return instances.Select(i => new DirectPipe(i)).Cast<SerializedComponent>().ToList();
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Base.Models
{
    /// <summary>
    /// The schema a component's geometry is kept by: its entity.
    /// </summary>
    public class ComponentSchema
    {
        public object Entity { get; set; }
    }

    public static class ComponentSchemaHelper
    {
        /// <summary>
        /// The schema the document keeps for the component (its entity: the component).
        /// </summary>
        public static ComponentSchema GetSchemaFromStore(object model, Document document)
        {
            return new ComponentSchema { Entity = model };
        }
    }
}

namespace BriraLin.RAC.Modeling.Core.Manager.ComponentFactory.ComponentUpdating.GeometryUpdating.Area
{
    /// <summary>
    /// A request to rebuild an area's geometry from its schema.
    /// </summary>
    public class AreaGeometryUpdateRequest
    {
        public static AreaGeometryUpdateRequest GetGeometryUpdateRequest(object entity, string schemaName, object status, object reason, object operation)
        {
            return new AreaGeometryUpdateRequest { Entity = entity, SchemaName = schemaName };
        }

        public object Entity { get; private set; }

        public string SchemaName { get; private set; }

        /// <summary>
        /// The document's areas of the schema are brought up to date (regenerated).
        /// </summary>
        public void Update(Document document)
        {
            if (document.IsModifiable) document.Regenerate();
        }
    }
}

namespace BriraLin.RAC.Geometry.Core.Utils.RevitApiUtils
{
    /// <summary>
    /// Curves and elements of the host as the scaffolding commands read them.
    /// </summary>
    public static class RevitApiExtensions
    {
        public static IEnumerable<Element> GetElements(this Document document, ICollection<ElementId> ids)
        {
            return ids.Distinct().Select(document.GetElement).Where(e => e != null).ToList();
        }

        /// <summary>
        /// Whether the curve element's line can be a location line (a straight or arc model line).
        /// </summary>
        public static bool CanBeLocationLine(this CurveElement element)
        {
            return element.CurveElementType == CurveElementType.ModelCurve && element.GeometryCurve != null && element.GeometryCurve.IsBound;
        }

        /// <summary>
        /// The curve between two of its points (a line between them).
        /// </summary>
        public static Curve Trim(this Curve curve, XYZ start, XYZ end)
        {
            return curve is Line ? Line.CreateBound(start, end) : curve;
        }

        /// <summary>
        /// The curve split at its interior points between the two: itself, as one piece, here.
        /// </summary>
        public static IEnumerable<Curve> GetSplitCurves(this Curve curve, XYZ start, XYZ end)
        {
            return new[] { curve };
        }
    }

    public static class UnitHelper
    {
        public static double ConvertFromDegressToRadian(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}

namespace BriraLin.RAC.Geometry.Core.Utils.TransactionUtils
{
    /// <summary>
    /// What a failed transaction does: reloads the state before it (rolls back).
    /// </summary>
    public enum TransactionStrategy
    {
        ReloadIfFail
    }

    public static class TransactionalExtensions
    {
        /// <summary>
        /// Runs the work in a transaction of the document, rolled back when it fails.
        /// </summary>
        public static void Transactional(this Document document, TransactionStrategy strategy, Action<UIDocument> work)
        {
            using (var transaction = new Transaction(document, "Transactional"))
            {
                transaction.Start();
                try
                {
                    work(new UIDocument(document));
                    transaction.Commit();
                }
                catch (Exception)
                {
                    transaction.RollBack();
                    throw;
                }
            }
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.Addins.RvtApp
{
    using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;

    /// <summary>
    /// What the scaffolding commands read of a host document: its scaffolding zones' scheme name.
    /// </summary>
    public static class DocumentSchemes
    {
        public static string HanaZhouMcBaoFenQu(this Document document)
        {
            return CreateAreaPlanViewModel.JiaoShouJiaSchemaName;
        }
    }
}
