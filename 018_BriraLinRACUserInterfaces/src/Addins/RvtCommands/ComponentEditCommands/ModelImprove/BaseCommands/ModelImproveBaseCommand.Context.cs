using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove.BaseCommands
{
    /// <summary>
    /// What a model-improving command works on: the running host, its document and active view,
    /// the active project's components (BaseModelService) and the geometry the commands measure.
    /// </summary>
    public abstract partial class ModelImproveBaseCommand
    {
        private BaseModelService _baseModelService;

        protected UIApplication RevitApplication { get; private set; }

        protected Document RevitDocument
        {
            get { return RvtDocument; }
        }

        protected Document Document
        {
            get { return RvtDocument; }
        }

        /// <summary>
        /// Reports the progress of the improvement (step of steps, message).
        /// </summary>
        protected Action<int, int, string> Report
        {
            get { return (step, steps, text) => BriraLin.Log.LogUtil.Info(string.Format("{0} {1}/{2}", text, step, steps)); }
        }

        /// <summary>
        /// The components of the active project, as the improvement reads and changes them.
        /// </summary>
        protected BaseModelService BaseModelService
        {
            get { return _baseModelService ?? (_baseModelService = new BaseModelService(RvtDocument, IntersectsCategories)); }
        }

        /// <summary>
        /// The identity the improvement's new types and components are made under.
        /// </summary>
        protected IdentityService ModelService
        {
            get { return BaseModelService.IdentityService; }
        }

        /// <summary>
        /// The project's record of components the improvement corrects.
        /// </summary>
        protected ModelExtension ModelExtension
        {
            get { return new ModelExtension(BaseModelService); }
        }

        /// <summary>
        /// Takes the running host, its document and its active view.
        /// </summary>
        protected void Initialize(ExternalCommandData commandData)
        {
            RevitApplication = commandData.Application;
            RvtDocument = RevitApplication.ActiveUIDocument == null ? null : RevitApplication.ActiveUIDocument.Document;
            ActiveView = RvtDocument == null ? null : RvtDocument.ActiveView;
            _baseModelService = null;
        }

        /// <summary>
        /// Shows a short note of the improvement.
        /// </summary>
        protected void ShowBalloonTip(string title, string text)
        {
            TaskDialog.Show(title, text);
        }

        /// <summary>
        /// The points where the line crosses the faces of the element's solid.
        /// </summary>
        protected IEnumerable<XYZ> GetGeometryElementCurveIntersects(Element element, Line line)
        {
            Solid solid = line == null || element == null ? null : GetSolid(element.get_Geometry(new Options()));
            if (solid == null)
            {
                return Enumerable.Empty<XYZ>();
            }
            SolidCurveIntersection crossing = solid.IntersectWithCurve(line, new SolidCurveIntersectionOptions());
            var points = new List<XYZ>();
            for (int i = 0; i < crossing.SegmentCount; i++)
            {
                Curve segment = crossing.GetCurveSegment(i);
                points.Add(segment.GetEndPoint(0));
                points.Add(segment.GetEndPoint(1));
            }
            return points;
        }

        /// <summary>
        /// The first solid with volume of the geometry; null without one.
        /// </summary>
        protected Solid GetSolid(GeometryElement geometry)
        {
            return geometry == null ? null : geometry.OfType<Solid>().FirstOrDefault(s => s.Volume > 0);
        }

        /// <summary>
        /// The solid itself when it has volume; null otherwise.
        /// </summary>
        protected Solid GetSolid(Solid solid)
        {
            return solid != null && solid.Volume > 0 ? solid : null;
        }

        /// <summary>
        /// Where the curve runs inside the solid.
        /// </summary>
        protected SolidCurveIntersection GetSolidCurveIntersection(Solid solid, Curve curve)
        {
            return solid == null || curve == null ? null : solid.IntersectWithCurve(curve, new SolidCurveIntersectionOptions());
        }

        /// <summary>
        /// The end points of the curve.
        /// </summary>
        protected IEnumerable<XYZ> GetGeometryCurvePoints(Curve curve)
        {
            return curve == null ? Enumerable.Empty<XYZ>() : new[] { curve.GetEndPoint(0), curve.GetEndPoint(1) };
        }

        /// <summary>
        /// The parameter on the second line of the point where the two lines (unbounded) cross;
        /// NaN when they are parallel.
        /// </summary>
        protected double GetSimpleCurveIntersect(Line first, Line second)
        {
            XYZ d1 = first.Direction, d2 = second.Direction, r = second.Origin - first.Origin;
            XYZ cross = d1.CrossProduct(d2);
            double denominator = cross.DotProduct(cross);
            if (denominator < 1e-12)
            {
                return double.NaN;
            }
            double t = r.CrossProduct(d1).DotProduct(cross) / denominator;
            return second.Project(second.Origin + d2 * t).Parameter;
        }
    }

    /// <summary>
    /// The active project's components as the model-improving commands read and change them:
    /// instances by element, their types (defines), and the elements a line member runs into.
    /// </summary>
    public class BaseModelService
    {
        private readonly Document _document;
        private readonly IList<BuiltInCategory> _obstructions;

        public BaseModelService(Document document, IList<BuiltInCategory> obstructions)
        {
            _document = document;
            _obstructions = obstructions ?? new List<BuiltInCategory>();
            IRevitModelManager manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            Components = manager == null || manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ModelComponentManager;
            Instances = new InstanceService(this);
            Types = new TypeService(this);
            IdentityService = new IdentityService();
        }

        public IModelComponentManager Components { get; private set; }

        public InstanceService Instances { get; private set; }

        public TypeService Types { get; private set; }

        public IdentityService IdentityService { get; private set; }

        public Document Document
        {
            get { return _document; }
        }

        /// <summary>
        /// A new identity (the id a new type and its instance share).
        /// </summary>
        public string CreateIdentity()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The name of the element's type (family and type).
        /// </summary>
        public string GetObjectTypeName(Element element)
        {
            var type = element.Document.GetElement(element.GetTypeId()) as ElementType;
            var symbol = type as FamilySymbol;
            return symbol != null && symbol.Family != null ? symbol.Family.Name + ":" + symbol.Name : type == null ? element.Name : type.Name;
        }

        /// <summary>
        /// The elements of the obstructing categories (columns) the element's solid meets, or
        /// the curve runs into (through or up to their boxes, in plan, at their heights) when one
        /// is given.
        /// </summary>
        public IList<Element> GetObstructionElements(Element lineElement, Curve curve)
        {
            if (_obstructions.Count == 0)
            {
                return new List<Element>();
            }
            var candidates = new FilteredElementCollector(_document)
                .WherePasses(new LogicalOrFilter(_obstructions.Select(c => (Autodesk.Revit.DB.ElementFilter)new ElementCategoryFilter(c)).ToList()))
                .WhereElementIsNotElementType()
                .ToElements()
                .Where(e => e.Id != lineElement.Id);
            if (curve == null)
            {
                return candidates.Where(e => new ElementIntersectsElementFilter(lineElement).PassesFilter(e)).ToList();
            }
            return candidates.Where(e => RunsInto(curve, e.get_BoundingBox(null))).ToList();
        }

        /// <summary>The curve's line (in plan) meets the box's rectangle, at a height within the box (about 1 mm either way).</summary>
        private static bool RunsInto(Curve curve, BoundingBoxXYZ box)
        {
            const double tolerance = 0.00328083989501312;
            if (box == null)
            {
                return false;
            }
            XYZ a = curve.GetEndPoint(0), b = curve.GetEndPoint(1);
            if (Math.Min(a.Z, b.Z) > box.Max.Z + tolerance || Math.Max(a.Z, b.Z) < box.Min.Z - tolerance)
            {
                return false;
            }
            double t0 = 0, t1 = 1;
            double[] p = { -(b.X - a.X), b.X - a.X, -(b.Y - a.Y), b.Y - a.Y };
            double[] q = { a.X - (box.Min.X - tolerance), box.Max.X + tolerance - a.X, a.Y - (box.Min.Y - tolerance), box.Max.Y + tolerance - a.Y };
            for (int i = 0; i < 4; i++)
            {
                if (Math.Abs(p[i]) < 1e-12)
                {
                    if (q[i] < 0) return false;
                    continue;
                }
                double r = q[i] / p[i];
                if (p[i] < 0) t0 = Math.Max(t0, r); else t1 = Math.Min(t1, r);
                if (t0 > t1) return false;
            }
            return true;
        }
    }

    /// <summary>
    /// The project's components by element.
    /// </summary>
    public class InstanceService
    {
        private readonly BaseModelService _owner;

        public InstanceService(BaseModelService owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The component of the element of that unique id, as the type it belongs to (its define
        /// with the id of its element); null when the element is no component.
        /// </summary>
        public TargetModelInstance TryGetTargetModelInstance(string uniqueId)
        {
            ModelInstance found = FindInstances(uniqueId).FirstOrDefault();
            return found == null || found.ComponentDef == null ? null : new TargetModelInstance(found);
        }

        /// <summary>
        /// Removes the components of the instance's element from the project (those of the
        /// instance's type when it has one).
        /// </summary>
        public void DeleteInstance(ModelInstance instance)
        {
            if (_owner.Components == null || instance == null)
            {
                return;
            }
            var target = instance.ComponentDef as TargetModelInstance;
            var define = target != null ? target.Instance.ComponentDef : instance.ComponentDef;
            foreach (ModelInstance found in FindInstances(instance.RvtId).Where(f => define == null || (f.ComponentDef != null && f.ComponentDef.Id == define.Id)).ToList())
            {
                _owner.Components.RemoveComponentInstance(found);
            }
        }

        /// <summary>
        /// Adds the target as a component of its element, with the source's name and parent.
        /// </summary>
        public void CopyModelInstance(ModelInstance source, ModelInstance target)
        {
            if (_owner.Components == null)
            {
                return;
            }
            ModelInstance original = FindInstances(source.RvtId).FirstOrDefault();
            target.Name = original == null ? source.Name : original.Name;
            target.ParentId = original == null ? Guid.Empty : original.ParentId;
            target.ChildrenIds = new List<Guid>();
            _owner.Components.AddComponentInstance(target);
        }

        /// <summary>
        /// The components of the element (by its unique id or its integer id).
        /// </summary>
        public IEnumerable<ModelInstance> FindInstances(string rvtId)
        {
            if (_owner.Components == null || string.IsNullOrEmpty(rvtId))
            {
                return Enumerable.Empty<ModelInstance>();
            }
            IEnumerable<ModelInstance> found = _owner.Components.GetModelInstances(rvtId);
            Element element = _owner.Document == null ? null : _owner.Document.GetElement(rvtId);
            if (element != null)
            {
                found = found.Concat(_owner.Components.GetModelInstances(element.Id.IntegerValue.ToString()));
            }
            return found.Distinct();
        }
    }

    /// <summary>
    /// The project's component types (defines).
    /// </summary>
    public class TypeService
    {
        private readonly BaseModelService _owner;

        public TypeService(BaseModelService owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The type (define) of the element's component; null when it is no component.
        /// </summary>
        public ModelDefine GetComponentTypeByElement(Element element)
        {
            ModelInstance found = _owner.Instances.FindInstances(element.UniqueId).FirstOrDefault();
            return found == null ? null : found.ComponentDef as ModelDefine;
        }

        /// <summary>
        /// A new type of the project named so, of the kind of the element named (none yet).
        /// </summary>
        public ModelDefine CreateComponentType(string objectTypeName, string typeName)
        {
            return new ModelDefine(null, Guid.Empty, BriraLin.RAC.Core.DB.Component.Types.ComponentType.Null) { Name = typeName, Remark = objectTypeName };
        }

        /// <summary>
        /// Gives the target the source's kind and layer and adds it to the project.
        /// </summary>
        public void CopyModelType(ModelDefine source, ModelDefine target)
        {
            if (source != null)
            {
                target.TypeId = source.TypeId;
                target.LayerId = source.LayerId;
            }
            if (_owner.Components != null && _owner.Components.GetComponentDefine(target.Id) == null)
            {
                _owner.Components.AddComponentDefine(target);
            }
        }
    }

    /// <summary>
    /// The identity under which the improvement makes its records.
    /// </summary>
    public class IdentityService
    {
        /// <summary>
        /// The user the records are made by.
        /// </summary>
        public string ClientId
        {
            get { return Environment.UserName; }
        }
    }

    /// <summary>
    /// A component found for an element, as its type: ClientId is the id of its element.
    /// </summary>
    public class TargetModelInstance : ModelDefine
    {
        public TargetModelInstance(ModelInstance instance)
            : base((ModelDefine)instance.ComponentDef)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        public string ClientId
        {
            get { return Instance.RvtId; }
        }
    }

    /// <summary>
    /// The project's record of components the improvement corrects.
    /// </summary>
    public class ModelExtension
    {
        public ModelExtension(BaseModelService service)
        {
            ComponentsException = new ComponentsException(service);
        }

        public ComponentsException ComponentsException { get; private set; }
    }

    /// <summary>
    /// The components the improvement takes out of the project before it remakes them.
    /// </summary>
    public class ComponentsException
    {
        private readonly BaseModelService _service;

        public ComponentsException(BaseModelService service)
        {
            _service = service;
        }

        /// <summary>
        /// Removes the components that stand on the line member's location curve (the member's own
        /// sub-components).
        /// </summary>
        public void RemoveComponentByLocationCurve(Element lineElement)
        {
            var instance = lineElement as FamilyInstance;
            foreach (ElementId id in instance == null ? new List<ElementId>() : instance.GetSubComponentIds())
            {
                Element part = lineElement.Document.GetElement(id);
                if (part != null)
                {
                    _service.Instances.DeleteInstance(new ModelInstance { RvtId = part.UniqueId });
                }
            }
        }
    }
}
