using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.StructProfession.ComponentCategories;
using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling.Models;
using ICurve = BriraLin.RvtWrapper.Core.DB.ICurve;
using WrapperXYZ = BriraLin.RvtWrapper.Core.DB.XYZ;

namespace BriraLin.RAC.Core.StructSystem
{
    /// <summary>
    /// A displacement in the model (metres).
    /// </summary>
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }
    }
}

namespace BriraLin.RAC.Core.StructProfession.ComponentCategories
{
    /// <summary>
    /// The professions of the decoration and wall properties.
    /// </summary>
    public enum ProfessionType
    {
        Intelligent_Wall,
        Intelligent_WallDecoration
    }

    /// <summary>
    /// The property calculators a profession may run after its components are made.
    /// </summary>
    public enum ProfessionPropertyType
    {
        Precision_NeedCheckFaceIntersection,
        Precision_H_CEILING_HEIGHT
    }

    /// <summary>
    /// The kinds of marks components get.
    /// </summary>
    public enum ModelCategory_Impl
    {
        CalligraphyMark
    }

    /// <summary>
    /// The names of the parameters the decoration reads of elements.
    /// </summary>
    public static class ParameterKeyStringConstants
    {
        public const string RoomId = "房间编号";
        public const string Elevation = "立面";
        public const string TopConstraintHeight = "无连接高度";
    }

    /// <summary>
    /// The decoration's scales: millimetres to metres, and the value of a component's undefined
    /// variable.
    /// </summary>
    public static class BaseConstants
    {
        public const double UNUSED_SCALE = 0.001;
        public const string UNDEFINED = "未定义";
    }
}

namespace BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling.Models
{
    /// <summary>
    /// A quantity of a decoration type's material (mm).
    /// </summary>
    public struct MaterialQuantity
    {
        public MaterialQuantity(double realValue)
            : this()
        {
            RealValue = realValue;
        }

        public double RealValue { get; private set; }
    }

    /// <summary>
    /// The quantities a decoration type is bound to: its side material (height) and top material
    /// (width).
    /// </summary>
    public class ZhuangShiTypeDynamicBinder
    {
        public MaterialQuantity? WallSideMaterialQuantity { get; set; }

        public MaterialQuantity? WallTopMaterialQuantity { get; set; }
    }

    /// <summary>
    /// The parameters a note (legend) type is bound to.
    /// </summary>
    public class NoteTypeDynamicBinder
    {
        public NoteTypeParameters ParameterBindings { get; set; }
    }

    public class NoteTypeParameters
    {
        public string TemplateFacadeType { get; set; }
    }

    /// <summary>
    /// A legend symbol of the decoration tree.
    /// </summary>
    public class DBComponentSymbol
    {
        public string UniqueId { get; set; }

        public object DynamicBinder { get; set; }
    }

    /// <summary>
    /// A line the decoration is drawn on, and the side it faces (none: either side).
    /// </summary>
    public class InternalFacile_LineDrawn
    {
        public WrapperXYZ Orientation { get; set; }
    }

    /// <summary>
    /// The kinds of components a decoration type's setting covers: its line along the wall.
    /// </summary>
    public class WallDecorationSetting
    {
        private readonly List<object> categories = new List<object> { new InternalFacile_LineDrawn() };

        public IList<object> ComponentCategories
        {
            get { return categories; }
        }
    }

    /// <summary>
    /// How a decoration type's element is made: along a curve in a document.
    /// </summary>
    public class GenerationOption
    {
        public const GenerationRegeneration HostAndRelative = GenerationRegeneration.HostAndRelative;
        public const GenerationTransaction ByCommand = GenerationTransaction.ByCommand;

        public CurveArray CurveArray { get; set; }

        public GenerationRegeneration RegenerationOption { get; set; }

        public GenerationTransaction Transaction { get; set; }

        public Document Document { get; set; }
    }

    public enum GenerationRegeneration
    {
        HostOnly,
        HostAndRelative
    }

    public enum GenerationTransaction
    {
        ByCommand,
        Own
    }

    /// <summary>
    /// The class of a decoration type's elements: a model line along the decorated curve.
    /// </summary>
    public class SystemClassification
    {
        /// <summary>
        /// The element of the decoration along the option's first curve (a model line on a plane
        /// through it).
        /// </summary>
        public Element ToGenerationOption(GenerationOption option)
        {
            var curve = option.CurveArray.Cast<Curve>().First();
            var start = curve.GetEndPoint(0);
            var plane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, start);
            var sketch = SketchPlane.Create(option.Document, plane);
            return option.Document.Create.NewModelCurve(curve, sketch);
        }
    }

    /// <summary>
    /// A decoration type (装饰类型): a decoration define of the project, its quantities and how its
    /// elements are made.
    /// </summary>
    public class ZhuangShiType
    {
        public ZhuangShiType(ZhuangShiDefine define)
        {
            Define = define;
            DynamicBinder = new ZhuangShiTypeDynamicBinder
            {
                WallSideMaterialQuantity = new MaterialQuantity(define.Height),
                WallTopMaterialQuantity = new MaterialQuantity(define.Width)
            };
            SystemClassification = new SystemClassification();
            WallDecorationSetting = new WallDecorationSetting();
        }

        public ZhuangShiDefine Define { get; private set; }

        public string Name
        {
            get { return Define.Name; }
        }

        public object DynamicBinder { get; private set; }

        public SystemClassification SystemClassification { get; private set; }

        public WallDecorationSetting WallDecorationSetting { get; private set; }

        /// <summary>
        /// The define the type's components are made of.
        /// </summary>
        public DynamicModelDefine DynamicModelDefine
        {
            get { return new DynamicModelDefine(Define); }
        }

        public bool HaveMaterial
        {
            get { return Define.Height > 0; }
        }

        public bool HaveSideMaterial
        {
            get { return Define.Width > 0; }
        }

        public bool HaveLayer
        {
            get { return false; }
        }

        public MaterialQuantity? WallSideMaterialQuantity
        {
            get { return ((ZhuangShiTypeDynamicBinder)DynamicBinder).WallSideMaterialQuantity; }
        }

        public MaterialQuantity? WallTopMaterialQuantity
        {
            get { return ((ZhuangShiTypeDynamicBinder)DynamicBinder).WallTopMaterialQuantity; }
        }

        public MaterialQuantity? WallLayerQuantity
        {
            get { return new MaterialQuantity(0); }
        }
    }

    /// <summary>
    /// The define a decoration component is made of, and where along a wall it sits.
    /// </summary>
    public class DynamicModelDefine
    {
        public DynamicModelDefine(ZhuangShiDefine define)
        {
            Define = define;
        }

        public ZhuangShiDefine Define { get; private set; }

        /// <summary>
        /// The component sits on the curves at the boundary's height: its elevation, and how far
        /// its element must drop there (from the reference boundary when one is given); 0 and 0
        /// when it has no element.
        /// </summary>
        public KeyValuePair<double, double> SetWallLocationPointInfo(CurveArray curves, BoundaryInfo boundary, DecorationInstance instance, BoundaryInfo reference = null)
        {
            instance.Boundary = boundary;
            if (boundary == null || boundary.Element == null) return new KeyValuePair<double, double>(0, 0);
            double baseline = reference == null ? boundary.Elevation : reference.Elevation;
            return new KeyValuePair<double, double>(boundary.Elevation, Math.Max(0, baseline - boundary.Elevation - boundary.Offset));
        }
    }

    /// <summary>
    /// Data a decoration component carries beside its define.
    /// </summary>
    public interface IExtensionData
    {
    }

    /// <summary>
    /// The value of a component's variable.
    /// </summary>
    public class VariableData : IExtensionData
    {
        public VariableData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    /// <summary>
    /// The element a component is shown by, in a view.
    /// </summary>
    public class ElementReferenceData : IExtensionData
    {
        public ElementReferenceData(View view, Element element)
        {
            View = view;
            Element = element;
        }

        public View View { get; private set; }

        public Element Element { get; private set; }
    }

    /// <summary>
    /// Where a decoration's element sits on its wall: the element, its layer number, its elevation
    /// and the offset of the next layer on it.
    /// </summary>
    public class BoundaryInfo
    {
        public BoundaryInfo(Element element, int layer, double elevation)
        {
            Element = element;
            Layer = layer;
            Elevation = elevation;
        }

        protected BoundaryInfo(BoundaryInfo other)
            : this(other.Element, other.Layer, other.Elevation)
        {
            Offset = other.Offset;
        }

        public Element Element { get; private set; }

        public int Layer { get; private set; }

        public double Elevation { get; private set; }

        public double Offset { get; set; }
    }

    public class BoundaryInfoData : BoundaryInfo, IExtensionData
    {
        public BoundaryInfoData(BoundaryInfo boundary)
            : base(boundary)
        {
        }
    }

    /// <summary>
    /// A mark (标注) of a decoration component: the type's name and its number.
    /// </summary>
    public class CalligraphyMarkData : IExtensionData
    {
        public CalligraphyMarkData(DecorationInstance instance, string name, int number)
        {
            Instance = instance;
            Name = name;
            Number = number;
        }

        public DecorationInstance Instance { get; private set; }

        public string Name { get; private set; }

        public int Number { get; private set; }
    }

    /// <summary>
    /// A decoration component: a component of its define's type on the storey, shown by the element
    /// its data refers to (it joins the project when it gets one).
    /// </summary>
    public class DecorationInstance : ModelInstance
    {
        private readonly List<IExtensionData> datas = new List<IExtensionData>();

        public DecorationInstance(DynamicModelDefine define)
        {
            DynamicModelDefine = define;
        }

        public DynamicModelDefine DynamicModelDefine { get; private set; }

        public BoundaryInfo Boundary { get; set; }

        public IList<IExtensionData> GetExtensionGeneratedDatas()
        {
            return datas;
        }

        public void SetExtensionGeneratedDatas(List<IExtensionData> added)
        {
            datas.AddRange(added);
            var reference = added.OfType<ElementReferenceData>().FirstOrDefault(d => d.Element != null);
            if (reference != null)
            {
                DecorationModel.Join(this, reference.Element);
            }
        }
    }

    /// <summary>
    /// The decoration components the command made, in the active project.
    /// </summary>
    public static class DecorationModel
    {
        private static readonly List<DecorationInstance> made = new List<DecorationInstance>();

        public static IList<DecorationInstance> Made
        {
            get { return made; }
        }

        internal static IRevitModel ActiveModel
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null ? null : manager.ActiveRevitModel;
            }
        }

        /// <summary>
        /// The component, on the element, becomes a component of the project (of a wall-face
        /// define of its define's name on the storey of the wall the element lies along, else on
        /// the define's storey).
        /// </summary>
        public static void Join(DecorationInstance instance, Element element)
        {
            instance.RvtId = element.UniqueId;
            var model = ActiveModel;
            if (model == null || made.Contains(instance)) return;
            var define = instance.DynamicModelDefine.Define;
            var line = element.Location as LocationCurve;
            var storey = (line == null ? null : BoundaryExtensions.StoreyOf(new BriraLin.RvtWrapper.DB.Curve(line.Curve))) ?? define.Layer;
            Guid layerId = storey == null ? Guid.Empty : storey.Id;
            var components = model.ModelComponentManager;
            var modelDefine = components.GetComponentDefine(layerId, define.Name)
                ?? components.CreateComponentDefine(define.Name, layerId, define.ComponentType);
            if (components.GetComponentDefine(modelDefine.Id) == null) components.AddComponentDefine(modelDefine);
            instance.ComponentDef = modelDefine;
            components.AddComponentInstance(instance);
            made.Add(instance);
        }
    }

    /// <summary>
    /// Whether an element faces the side a drawn line asks for (any element does where it asks for none).
    /// </summary>
    public class InternalFacile_Examine
    {
        private readonly FamilyInstance instance;

        public InternalFacile_Examine(Document document, FamilyInstance instance)
        {
            this.instance = instance;
        }

        public bool AssertOrientation(WrapperXYZ orientation)
        {
            if (orientation == null) return true;
            if (instance == null) return false;
            var facing = instance.FacingOrientation;
            return facing.X * orientation.X + facing.Y * orientation.Y + facing.Z * orientation.Z > 0;
        }
    }

    /// <summary>
    /// The decoration tree's types and the profession they belong to.
    /// </summary>
    public class DecorationTree
    {
        public DecorationTree(ProfessionType professionType, IList<object> allComponentTypes)
        {
            ProfessionType = professionType;
            AllComponentTypes = allComponentTypes;
        }

        public ProfessionType ProfessionType { get; private set; }

        public IList<object> AllComponentTypes { get; private set; }
    }
}

namespace BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling
{
    /// <summary>
    /// A site surface (the decoration makes none).
    /// </summary>
    public class TopographySurface
    {
    }

    /// <summary>
    /// A collection shown in the views as it changes.
    /// </summary>
    public class AsyncObservableCollection<T> : ObservableCollection<T>
    {
    }

    /// <summary>
    /// A profession's properties and the calculators it runs.
    /// </summary>
    public class FacileProperty
    {
        private readonly HashSet<ProfessionPropertyType> enabled = new HashSet<ProfessionPropertyType>();

        public FacileProperty(ProfessionType professionType)
        {
            ProfessionType = professionType;
        }

        public ProfessionType ProfessionType { get; private set; }

        public ISet<ProfessionPropertyType> Enabled
        {
            get { return enabled; }
        }

        /// <summary>
        /// Whether the profession runs the calculator.
        /// </summary>
        public bool GetPropertyCalculatorType(ProfessionPropertyType type)
        {
            return enabled.Contains(type);
        }
    }

    /// <summary>
    /// A calculator to run on a document for a profession.
    /// </summary>
    public class PropertyCalculatorInfo
    {
        public Document Document { get; set; }

        public FacileProperty FacileProperty { get; set; }

        public ProfessionPropertyType PropertyCalculatorType { get; set; }

        public object AdditionalData { get; set; }
    }

    /// <summary>
    /// The professions' properties and calculators of the project.
    /// </summary>
    public static class PropertyService
    {
        private static readonly IDictionary<ProfessionType, FacileProperty> properties = new Dictionary<ProfessionType, FacileProperty>();

        /// <summary>
        /// The profession the project's data is now worked on for.
        /// </summary>
        public static ProfessionType? CurrentProfession { get; private set; }

        public static void UpdataProjectDataEntity(ProfessionType professionType)
        {
            CurrentProfession = professionType;
        }

        public static FacileProperty GetPropertyFromType(ProfessionType professionType)
        {
            FacileProperty property;
            if (!properties.TryGetValue(professionType, out property))
            {
                properties.Add(professionType, property = new FacileProperty(professionType));
            }
            return property;
        }

        /// <summary>
        /// Runs the calculators: the documents' models are brought up to date with the changes made.
        /// </summary>
        public static void ExecutePropertyCalculator(IEnumerable<PropertyCalculatorInfo> calculators)
        {
            foreach (var calculator in calculators.Where(c => c.Document != null && c.Document.IsModifiable))
            {
                calculator.Document.Regenerate();
            }
        }
    }

    /// <summary>
    /// The decoration components' names (their define's name with a number on the storey).
    /// </summary>
    public static class NamedUtil
    {
        public static DecorationInstance CreateDefaultName(ProfessionType professionType, DynamicModelDefine define)
        {
            return new DecorationInstance(define) { Name = define.Define.Name + "-" + (DecorationModel.Made.Count + 1) };
        }
    }

    /// <summary>
    /// The defines of marks.
    /// </summary>
    public static class ModelClassificationUtil
    {
        public static DynamicModelDefine CreateModelDefine(ModelCategory_Impl category)
        {
            return new DynamicModelDefine(new ZhuangShiDefine(ComponentType.QiangMian, "标注"));
        }
    }

    /// <summary>
    /// Points of the wrappers as host points.
    /// </summary>
    public static class ConvertUtil
    {
        public static XYZ ToXYZ(WrapperXYZ point)
        {
            return new XYZ(point.X, point.Y, point.Z);
        }
    }

    /// <summary>
    /// Curves compared by their ends (either way round); null curves are equal to each other only.
    /// </summary>
    public class BoundaryWithNull : IEqualityComparer<ICurve>
    {
        public bool Equals(ICurve a, ICurve b)
        {
            if (a == null || b == null) return a == null && b == null;
            return a.BoundaryEqual(b);
        }

        public int GetHashCode(ICurve curve)
        {
            return 0;
        }
    }

    /// <summary>
    /// The storey's exterior walls as boundary points (a wall) and curves (its location line).
    /// </summary>
    public class BoundaryPoint
    {
        private readonly ICurve curve;

        public BoundaryPoint(string uniqueId, ICurve curve)
        {
            UniqueId = uniqueId;
            this.curve = curve;
        }

        public string UniqueId { get; private set; }

        public IEnumerable<ICurve> GetComponentInstance_BoundaryCurves()
        {
            return new[] { curve };
        }
    }

    /// <summary>
    /// The decoration command's element work on host documents.
    /// </summary>
    public static class ElementUtil
    {
        /// <summary>
        /// Deletes the elements of the decoration components on the storeys that the predicate asks
        /// for; a failure rolls back through the given action.
        /// </summary>
        public static void DeleteMeetRequirementElement(Document document, IEnumerable<Layer> storeys, Func<DecorationElement, bool> predicate, Action focusMessageBoxAction = null)
        {
            try
            {
                var ids = new HashSet<Guid>(storeys.Select(l => l.Id));
                foreach (var instance in DecorationModel.Made.Where(i => i.ComponentDef != null && ids.Contains(i.ComponentDef.LayerId)).ToList())
                {
                    var element = string.IsNullOrEmpty(instance.RvtId) ? null : document.GetElement(instance.RvtId);
                    if (element == null) continue;
                    var record = new DecorationElement(element, instance);
                    if (!predicate(record)) continue;
                    document.Delete(element.Id);
                    DecorationModel.Made.Remove(instance);
                    var model = DecorationModel.ActiveModel;
                    if (model != null) model.ModelComponentManager.RemoveComponentInstance(instance);
                }
            }
            catch (Exception)
            {
                if (focusMessageBoxAction != null) focusMessageBoxAction();
                throw;
            }
        }

        public static T GetParameterValue<T>(Element element, string name)
        {
            var parameter = element == null ? null : element.GetParameters(name).FirstOrDefault();
            if (parameter == null) return default(T);
            object value = parameter.StorageType == StorageType.String ? (object)parameter.AsString() : parameter.AsDouble();
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static IEnumerable<FamilyInstance> GetFamilyInstance(Document document, Func<FamilyInstance, bool> predicate)
        {
            return new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Where(predicate).ToList();
        }

        public static void Delete(Document document, Element element)
        {
            document.Delete(element.Id);
        }

        /// <summary>
        /// Moves the element by the displacement (metres).
        /// </summary>
        public static void MoveElement(Document document, ElementId id, BriraLin.RAC.Core.StructSystem.XYZ displacement)
        {
            ElementTransformUtils.MoveElement(document, id, new XYZ(displacement.X / 0.3048, displacement.Y / 0.3048, displacement.Z / 0.3048));
        }

        /// <summary>
        /// The walls the project keeps as exterior get "外墙" as their comment.
        /// </summary>
        public static void ModifyWallDesc(Document document)
        {
            var model = DecorationModel.ActiveModel;
            if (model == null || model.ExternalWallsWithLayersManager == null) return;
            var exterior = new HashSet<string>(model.ExternalWallsWithLayersManager.ExternalWallInfo.Values.Where(v => v != null)
                .SelectMany(v => v.WallData).Where(d => d.WallInstance != null).Select(d => d.WallInstance.RvtId));
            foreach (Wall wall in new FilteredElementCollector(document).OfClass(typeof(Wall)).Cast<Wall>().Where(w => exterior.Contains(w.UniqueId)))
            {
                var comment = wall.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                if (comment != null && !comment.IsReadOnly) comment.Set("外墙");
            }
        }

        public static IEnumerable<View> GetPlanViews(Document document)
        {
            return new FilteredElementCollector(document).OfClass(typeof(ViewPlan)).Cast<View>().Where(v => !v.IsTemplate).ToList();
        }
    }

    /// <summary>
    /// A decoration component's element, as the delete asks of it.
    /// </summary>
    public class DecorationElement
    {
        public DecorationElement(Element element, DecorationInstance instance)
        {
            ElementId = element.Id;
            IsValidObject = element.IsValidObject;
            IsTypeElement = element is ElementType;
            ComponentSymbolUniqueId = instance.ComponentDef == null ? null : instance.ComponentDef.Id.ToString();
        }

        public ElementId ElementId { get; private set; }

        public bool IsValidObject { get; private set; }

        public bool IsTypeElement { get; private set; }

        public string ComponentSymbolUniqueId { get; private set; }
    }

    /// <summary>
    /// The storeys' exterior walls as boundaries, and their curves' elements.
    /// </summary>
    public static class BoundaryExtensions
    {
        /// <summary>
        /// The boundaries' walls and storeys by their curves' ends (each read of a location answers a new curve).
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<ElementId, Layer>> wallOf = new Dictionary<string, KeyValuePair<ElementId, Layer>>();

        /// <summary>
        /// The storey's exterior walls (those the project keeps for it), each a boundary point with
        /// its location line.
        /// </summary>
        public static IEnumerable<BoundaryPoint> GetComponentInstance_BoundaryPoints(this Layer layer)
        {
            var model = DecorationModel.ActiveModel;
            if (model == null || model.ExternalWallsWithLayersManager == null || model.ModelDoc == null) return new List<BoundaryPoint>();
            var kept = model.ExternalWallsWithLayersManager.ExternalWallInfo.Where(p => p.Key != null && p.Key.Id == layer.Id)
                .SelectMany(p => p.Value == null ? new List<BriraLin.RAC.Core.ExteriorWallDatas.WallExtraData>() : p.Value.WallData);
            var points = new List<BoundaryPoint>();
            foreach (var data in kept.Where(d => d.WallInstance != null))
            {
                var wall = model.ModelDoc.GetElement(data.WallInstance.RvtId) as BriraLin.RvtWrapper.Core.DB.IWall;
                var location = wall == null ? null : wall.Location as BriraLin.RvtWrapper.Core.DB.ILocationCurve;
                if (location == null) continue;
                wallOf[location.Curve.UniqueId()] = new KeyValuePair<ElementId, Layer>(new ElementId(wall.Id.IntegerValue), layer);
                points.Add(new BoundaryPoint(wall.UniqueId, location.Curve));
            }
            return points;
        }

        /// <summary>
        /// The element a boundary curve is of (the invalid id when none).
        /// </summary>
        public static ElementId GetNativeElementId(this ICurve curve)
        {
            KeyValuePair<ElementId, Layer> wall;
            return wallOf.TryGetValue(curve.UniqueId(), out wall) ? wall.Key : ElementId.InvalidElementId;
        }

        /// <summary>
        /// The storey whose boundary has the curve's wall (null when none).
        /// </summary>
        public static Layer StoreyOf(ICurve curve)
        {
            KeyValuePair<ElementId, Layer> wall;
            return wallOf.TryGetValue(curve.UniqueId(), out wall) ? wall.Value : null;
        }

        /// <summary>
        /// The curve by its ends, as text.
        /// </summary>
        public static string UniqueId(this ICurve curve)
        {
            var a = curve.GetEndPoint(0);
            var b = curve.GetEndPoint(1);
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###},{1:0.###},{2:0.###}-{3:0.###},{4:0.###},{5:0.###}", a.X, a.Y, a.Z, b.X, b.Y, b.Z);
        }

        /// <summary>
        /// Whether the curves have the same ends (either way round).
        /// </summary>
        public static bool BoundaryEqual(this ICurve a, ICurve b)
        {
            var a0 = a.GetEndPoint(0);
            var a1 = a.GetEndPoint(1);
            var b0 = b.GetEndPoint(0);
            var b1 = b.GetEndPoint(1);
            return (a0.IsAlmostEqualTo(b0) && a1.IsAlmostEqualTo(b1)) || (a0.IsAlmostEqualTo(b1) && a1.IsAlmostEqualTo(b0));
        }
    }
}
