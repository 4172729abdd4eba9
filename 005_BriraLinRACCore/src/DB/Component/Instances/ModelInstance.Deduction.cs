using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Utility.ExceptionHandling;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// What the deduction calculators read on an instance: its named values (its calculated
    /// results, else the element's parameters), its component key, storey, relationships and the
    /// problems found while calculating it.
    /// </summary>
    public partial class ModelInstance : Property3d.IWall3d
    {
        private readonly List<CalcException> m_calcExceptions = new List<CalcException>();
        private readonly Dictionary<string, double> m_cutParameters = new Dictionary<string, double>();
        private readonly InstanceAttributes m_attributes = new InstanceAttributes();
        // The properties given to an instance made from another (its source's); null: its own.
        private InstanceProperties m_properties;
        private readonly List<ModelInstance> m_deductInstances = new List<ModelInstance>();

        /// <summary>
        /// The property of the instance's family type that an opening in it is deducted by, and the one
        /// an opening in a wall is deducted by.
        /// </summary>
        public Property.ComponentProperty OpeningDeductionFamilyTypeProp { get; set; }

        public Property.ComponentProperty WallOpeningDeductionFamilyTypeProp { get; set; }

        /// <summary>
        /// The parts (faces) prepared to be deducted from the instance.
        /// </summary>
        public List<ModelInstance> DeductInstances
        {
            get { return m_deductInstances; }
        }

        /// <summary>
        /// Where the instance is placed (null without an element).
        /// </summary>
        public InstanceTransform Transform
        {
            get { return Instance == null ? null : new InstanceTransform(LocationCurve); }
        }

        /// <summary>
        /// The components near the instance (those that meet it), as one group.
        /// </summary>
        public ComponentGroups RecentGhostCompoents
        {
            get { return new ComponentGroups(new List<IList<ModelInstance>> { CurrentModel.GetIntersectComponents(this) }); }
        }

        /// <summary>
        /// The category codes of the instance (its component type's number).
        /// </summary>
        public IList<string> Categories
        {
            get { return new List<string> { ((int)ComponentType).ToString() }; }
        }

        /// <summary>
        /// The main category of the instance (its component type).
        /// </summary>
        public CategoryCode MainType
        {
            get { return new CategoryCode(((int)ComponentType).ToString()); }
        }

        /// <summary>
        /// The outline of the instance in plan (the points of its first loop; null without one).
        /// </summary>
        public ValueHolder<IList<XYZ>> Boundary
        {
            get
            {
                var loops = TessellatedLoopList10mm;
                return new ValueHolder<IList<XYZ>>(loops.Count == 0 ? null : loops[0]);
            }
        }

        /// <summary>
        /// The centre line of the instance (its location curve; null without one).
        /// </summary>
        public ValueHolder<ICurve> CentralLine
        {
            get { return new ValueHolder<ICurve>(LocationCurve); }
        }

        /// <summary>
        /// Values a calculation keeps on the instance by name (absent names read null).
        /// </summary>
        public InstanceAttributes Attributes
        {
            get { return m_attributes; }
        }

        /// <summary>
        /// The value kept on the instance under the tag, as T (its default when absent).
        /// </summary>
        public T GetValueFromTags<T>(string tag)
        {
            var value = m_attributes[tag];
            return value is T ? (T)value : default(T);
        }

        /// <summary>The id of the instance's level (its element's level id; null without one).</summary>
        public string LevelID
        {
            get { return Instance == null || Instance.LevelId == null ? null : Instance.LevelId.IntegerValue.ToString(); }
        }

        /// <summary>Whether the instance is in use (its element is in the model).</summary>
        public bool IsActived
        {
            get { return !IsDeleted; }
        }

        /// <summary>The components assembled with the instance (its children).</summary>
        public IList<ModelInstance> Assemblys
        {
            get { return Children; }
        }

        /// <summary>The product type of the instance (its component type).</summary>
        public ComponentType ProType
        {
            get { return ComponentType; }
        }

        /// <summary>The components related to the instance (those that meet it).</summary>
        public IList<ModelInstance> RelatedComponents
        {
            get { return CurrentModel.GetIntersectComponents(this); }
        }

        /// <summary>Whether the instance has been calculated (it has results).</summary>
        public bool IsCalculated
        {
            get { return AnalysisStatus != null && AnalysisStatus.Results != null && AnalysisStatus.Results.Count > 0; }
        }

        /// <summary>The model data of the instance: its define, material, type and code.</summary>
        public InstanceModelData Md
        {
            get { return new InstanceModelData(this); }
        }

        /// <summary>How the instance is laid out: its name.</summary>
        public LayoutProperties LayoutProperty
        {
            get { return new LayoutProperties(ComponentDef != null ? ComponentDef.Name : Name); }
        }

        /// <summary>Whether the instance's element is gone from the model.</summary>
        public bool IsDeleted
        {
            get { return Instance == null || !Instance.IsValidObject; }
        }

        /// <summary>The element's parameters by name.</summary>
        public IDictionary<string, object> ParameterCollection
        {
            get
            {
                var map = new Dictionary<string, object>();
                if (Instance != null && Instance.Parameters != null)
                {
                    foreach (var p in Instance.Parameters.Where(p => p.Definition != null))
                    {
                        map[p.Definition.Name] = GetNamedValue(p.Definition.Name);
                    }
                }
                return map;
            }
        }

        /// <summary>The instance's parameter groups.</summary>
        public InstanceParams Params
        {
            get { return new InstanceParams(this); }
        }

        /// <summary>The component the instance refers to (its define).</summary>
        public Defines.ComponentDefine ReferenceComponent
        {
            get { return ComponentDef; }
        }

        /// <summary>The instance's values: set ones first, else its named values.</summary>
        public InstancePropertyStore Property
        {
            get { return new InstancePropertyStore(this); }
        }

        /// <summary>The components to deduct from the instance (those that meet it).</summary>
        public List<ModelInstance> DeductComponents
        {
            get { return CurrentModel.GetIntersectComponents(this).ToList(); }
        }

        /// <summary>
        /// The instance's children in the current model.
        /// </summary>
        public virtual IList<ModelInstance> Children
        {
            get
            {
                var ids = ChildrenIds;
                return ids == null || ids.Count == 0 ? new List<ModelInstance>()
                    : CurrentModel.Instances.Where(i => ids.Contains(i.Id)).ToList();
            }
        }

        /// <summary>
        /// Where the instance lies in plan: the outline of its solid's bottom; null without a solid.
        /// </summary>
        public InstancePositionLine PositionLine
        {
            get
            {
                var loops = TessellatedLoopList10mm;
                return loops.Count == 0 ? null : new InstancePositionLine(loops);
            }
        }

        /// <summary>
        /// The loops of the instance's outline in plan (the edges of its solid's lowest faces), as
        /// points; none without a solid.
        /// </summary>
        public IList<IList<XYZ>> TessellatedLoopList10mm
        {
            get
            {
                var solid = Instance == null ? null : Solid;
                var box = solid == null ? null : solid.GetBoundingBox();
                var loops = new List<IList<XYZ>>();
                if (box == null || solid.Faces == null)
                {
                    return loops;
                }
                foreach (IFace face in solid.Faces)
                {
                    foreach (var loop in face.GetEdgesAsCurveLoops() ?? new List<ICurveLoop>())
                    {
                        var points = loop.SelectMany(c => c.Tessellate() ?? new List<XYZ>()).ToList();
                        if (points.Count > 2 && points.All(p => Math.Abs(p.Z - box.Min.Z) < 1e-6))
                        {
                            loops.Add(points);
                        }
                    }
                }
                return loops;
            }
        }

        /// <summary>
        /// The sizes of the instance as cut by the calculation (each starts at its named value).
        /// </summary>
        public CutParameterSet CutParameters
        {
            get { return new CutParameterSet(this, m_cutParameters); }
        }

        /// <summary>
        /// The instance's solid, sampled over its height.
        /// </summary>
        public MassAnalysis Mass
        {
            get { return new MassAnalysis(this); }
        }

        /// <summary>
        /// The value of the named property: the instance's calculated result of that name (its text
        /// when it has one, else its value), else the element's parameter of that name; null when
        /// neither exists.
        /// </summary>
        public object GetNamedValue(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            var result = AnalysisStatus == null ? null : AnalysisStatus.GetResult(name);
            if (result != null)
            {
                return string.IsNullOrEmpty(result.Text) ? (object)result.Value : result.Text;
            }
            var parameter = Instance == null ? null : Instance.LookupParameter(name);
            if (parameter == null || !parameter.HasValue)
            {
                return null;
            }
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    return parameter.AsDouble();
                case StorageType.Integer:
                    return parameter.AsInteger();
                case StorageType.String:
                    return parameter.AsString();
                case StorageType.ElementId:
                    var id = parameter.AsElementId();
                    return id == null ? (object)null : id.IntegerValue;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The named value as a number (0 when absent or not a number).
        /// </summary>
        public double GetNamedNumber(string name)
        {
            var value = GetNamedValue(name);
            double number;
            return value is double ? (double)value
                : value is int ? (int)value
                : value != null && double.TryParse(value.ToString(), out number) ? number : 0.0;
        }

        /// <summary>
        /// The key of the instance's component: its define's name and type, the define's and the
        /// instance's properties.
        /// </summary>
        public ComponentKey Key
        {
            get { return new ComponentKey(this); }
        }

        /// <summary>
        /// The id of the element the instance stands for (its unique id), or null.
        /// </summary>
        public string BackendAsscociateElementId
        {
            get { return Instance == null ? RvtId : Instance.UniqueId; }
        }

        /// <summary>
        /// The id of the element the instance stands for.
        /// </summary>
        public string GetBackendAsscociateElementId()
        {
            return BackendAsscociateElementId;
        }

        /// <summary>
        /// The Id of the component (the instance Id).
        /// </summary>
        public Guid ComponentId
        {
            get { return Id; }
        }

        /// <summary>
        /// The instance Id.
        /// </summary>
        public Guid GUID
        {
            get { return Id; }
        }

        /// <summary>
        /// The element as it is in the model.
        /// </summary>
        public IElement RawInstance
        {
            get { return Instance; }
        }

        /// <summary>
        /// The component the instance is made of (its key).
        /// </summary>
        public ComponentKey Component
        {
            get { return Key; }
        }

        /// <summary>
        /// The problems found while calculating the instance.
        /// </summary>
        public IList<CalcException> CalcException
        {
            get { return m_calcExceptions; }
        }

        /// <summary>
        /// The storey of the instance (its level up to the next one).
        /// </summary>
        public FloorInfo Floor
        {
            get { return new FloorInfo(this); }
        }

        /// <summary>The level of the instance's element, or null.</summary>
        public ILevel Level
        {
            get { return new FloorInfo(this).Level; }
        }

        /// <summary>
        /// The instance's properties by name.
        /// </summary>
        public InstanceProperties Properties
        {
            get { return m_properties ?? new InstanceProperties(this); }
            set { m_properties = value; }
        }

        /// <summary>
        /// The instance's properties by name (its property data).
        /// </summary>
        public InstanceProperties PropertyData
        {
            get { return Properties; }
        }

        /// <summary>
        /// The component this one belongs to (its parent in the current model), or null.
        /// </summary>
        public ModelInstance Parent
        {
            get { return ParentId == Guid.Empty ? null : CurrentModel.Instances.FirstOrDefault(i => i.Id == ParentId); }
        }

        /// <summary>The component this one belongs to; the empty instance when it belongs to none.</summary>
        public ModelInstance ParentModel
        {
            get { return Parent ?? EMPTYINSTANCE; }
        }

        /// <summary>
        /// The components to deduct from the instance (those that meet it).
        /// </summary>
        public IList<ModelInstance> DeductionModelInstances
        {
            get { return CurrentModel.GetIntersectComponents(this); }
        }

        /// <summary>
        /// The instance's relationships with the components it meets.
        /// </summary>
        public InstanceRelationships Relationships
        {
            get { return new InstanceRelationships(this); }
        }

        /// <summary>
        /// A mark a calculation may set on the instance.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// The component type of the instance.
        /// </summary>
        public InstanceCategory Category
        {
            get { return new InstanceCategory(this); }
        }

        /// <summary>
        /// The component defines of the model the instance belongs to.
        /// </summary>
        public ModelSchema Schema
        {
            get { return new ModelSchema(); }
        }

        /// <summary>
        /// The Id of the instance's define.
        /// </summary>
        public Guid CineID
        {
            get { return DefineByType; }
        }

        /// <summary>
        /// The instance's named values (see GetNamedValue).
        /// </summary>
        public NamedValueReader Instaces
        {
            get { return new NamedValueReader(this); }
        }

        /// <summary>
        /// The model-level values of the instance: its named values and its host.
        /// </summary>
        public InstanceModel Model
        {
            get { return new InstanceModel(this); }
        }

        /// <summary>
        /// The surface area of the instance's solid, in mm².
        /// </summary>
        public double SurfaceArea
        {
            get
            {
                var solid = Instance == null ? null : Solid;
                return solid == null ? 0.0 : solid.SurfaceArea * MmPerFoot * MmPerFoot;
            }
        }

        /// <summary>
        /// The area of the instance's plan projection (its bounding box in plan), in mm².
        /// </summary>
        public double ProjPlaneArea
        {
            get
            {
                var size = BoxSize();
                return size[0] * size[1];
            }
        }

        /// <summary>
        /// The size of the plan projection: its larger side, in mm.
        /// </summary>
        public double ProjPlaneSize
        {
            get
            {
                var size = BoxSize();
                return Math.Max(size[0], size[1]);
            }
        }

        /// <summary>
        /// The developed area of the instance's sides (perimeter of the plan box times its height),
        /// in mm².
        /// </summary>
        public double ThisSideDevelopedArea
        {
            get
            {
                var size = BoxSize();
                return 2.0 * (size[0] + size[1]) * size[2];
            }
        }

        /// <summary>Where the part sits on its host (its LocationPType value).</summary>
        public ComponentPType LocationPType
        {
            get { return (ComponentPType)(int)GetNamedNumber("LocationPType"); }
        }

        /// <summary>How the part's section shape is given (its DiamShapeTypeCategory value).</summary>
        public DiamShapeTypeCategory DiamShapeTypeCategory
        {
            get { return (DiamShapeTypeCategory)(int)GetNamedNumber("DiamShapeTypeCategory"); }
        }

        /// <summary>The first size of the section shape (its ShapeAttr1 value).</summary>
        public double ShapeAttr1
        {
            get { return GetNamedNumber("ShapeAttr1"); }
        }

        /// <summary>The second size of the section shape (its ShapeAttr2 value).</summary>
        public double ShapeAttr2
        {
            get { return GetNamedNumber("ShapeAttr2"); }
        }

        /// <summary>The code of the section shape (its ShapeTypeCode value).</summary>
        public int ShapeTypeCode
        {
            get { return (int)GetNamedNumber("ShapeTypeCode"); }
        }

        /// <summary>Whether the part was changed to a slot (its IsChanged4Slot value is not 0).</summary>
        public bool IsChanged4Slot
        {
            get { return GetNamedNumber("IsChanged4Slot") != 0.0; }
        }

        /// <summary>
        /// The component type of the instance.
        /// </summary>
        public ComponentType Type
        {
            get { return ComponentType; }
            set { ComponentDef = new Defines.ComponentDefine { TypeId = value }; }
        }

        /// <summary>
        /// The kind of structure the instance is, by its material: reinforced concrete when a material
        /// name says concrete.
        /// </summary>
        public string ModelType
        {
            get
            {
                var material = MaterialName ?? string.Empty;
                return material.Contains("混凝土") || material.Contains("砼") ? Instances.ModelType.RC : Instances.ModelType.Other;
            }
        }

        private const double MmPerFoot = 304.8;

        /// <summary>
        /// The sizes (X, Y, Z) of the instance's solid's bounding box, in mm.
        /// </summary>
        private double[] BoxSize()
        {
            var solid = Instance == null ? null : Solid;
            var box = solid == null ? null : solid.GetBoundingBox();
            if (box == null)
            {
                return new double[3];
            }
            return new[]
            {
                (box.Max.X - box.Min.X) * MmPerFoot, (box.Max.Y - box.Min.Y) * MmPerFoot, (box.Max.Z - box.Min.Z) * MmPerFoot
            };
        }
    }

    /// <summary>
    /// The values of an instance: a value set is kept on the instance (its attributes) and read
    /// before its named values.
    /// </summary>
    public class InstancePropertyStore
    {
        private readonly ModelInstance _instance;

        public InstancePropertyStore(ModelInstance instance)
        {
            _instance = instance;
        }

        public double ReadDouble(string name)
        {
            var set = _instance.Attributes[name];
            return set is double ? (double)set : _instance.GetNamedNumber(name);
        }

        public void SetValue(string name, double value)
        {
            _instance.Attributes[name] = value;
        }
    }

    /// <summary>The named values of an instance as parameters (null when absent).</summary>
    public partial class ModelInstanceParameters
    {
        public InstanceParameter this[string name]
        {
            get
            {
                var value = ParameterBusinessData.GetNamedValue(name);
                return value == null ? null : new InstanceParameter(value);
            }
        }
    }

    /// <summary>The model data of an instance.</summary>
    public class InstanceModelData
    {
        private readonly ModelInstance _instance;

        public InstanceModelData(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The define of the instance.</summary>
        public Defines.ComponentDefine ComponentType
        {
            get { return _instance.ComponentDef; }
        }

        public string Material
        {
            get { return _instance.MaterialName; }
        }

        /// <summary>The element of the instance.</summary>
        public RvtWrapper.Core.DB.IElement Element
        {
            get { return _instance.Instance; }
        }

        public Types.ComponentType Type
        {
            get { return _instance.ComponentType; }
        }

        /// <summary>The code of the model (the define's name).</summary>
        public string ModelCode
        {
            get { return _instance.ComponentDef == null || _instance.ComponentDef.Name == null ? string.Empty : _instance.ComponentDef.Name; }
        }
    }

    /// <summary>How an instance is laid out.</summary>
    public class LayoutProperties
    {
        public LayoutProperties(string name)
        {
            名称 = name;
        }

        /// <summary>The name.</summary>
        public string 名称 { get; private set; }
    }

    /// <summary>The parameter groups of an instance.</summary>
    public class InstanceParams
    {
        private readonly ModelInstance _instance;

        public InstanceParams(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The structural system the instance is built in (its System value; empty without one).</summary>
        public string System
        {
            get
            {
                var value = _instance.GetNamedValue("System");
                return value == null ? string.Empty : value.ToString();
            }
        }

        /// <summary>The instance's value of the parameter code (null without one).</summary>
        public object GetValue(string code)
        {
            return _instance.GetNamedValue(code);
        }
    }

    /// <summary>
    /// A value given when asked for.
    /// </summary>
    public class ValueHolder<T>
    {
        public ValueHolder(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    /// <summary>
    /// A category code.
    /// </summary>
    public class CategoryCode
    {
        public CategoryCode(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }

    /// <summary>
    /// Groups of components.
    /// </summary>
    public class ComponentGroups
    {
        public ComponentGroups(IList<IList<ModelInstance>> groups)
        {
            Values = groups;
        }

        public IList<IList<ModelInstance>> Values { get; private set; }
    }

    /// <summary>
    /// Values kept on an instance by name; an absent name reads null.
    /// </summary>
    public class InstanceAttributes
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string name]
        {
            get
            {
                object value;
                return name != null && _values.TryGetValue(name, out value) ? value : null;
            }
            set { _values[name] = value; }
        }
    }

    /// <summary>
    /// The outline of an instance in plan.
    /// </summary>
    public class InstancePositionLine
    {
        public InstancePositionLine(IList<IList<XYZ>> loops)
        {
            TessellatedLoopList10mm = loops;
        }

        /// <summary>The loops of the outline, as points.</summary>
        public IList<IList<XYZ>> TessellatedLoopList10mm { get; private set; }
    }

    /// <summary>
    /// The sizes of an instance as cut by the calculation.
    /// </summary>
    public class CutParameterSet
    {
        private readonly ModelInstance _instance;
        private readonly IDictionary<string, double> _values;

        public CutParameterSet(ModelInstance instance, IDictionary<string, double> values)
        {
            _instance = instance;
            _values = values;
        }

        public double this[string name]
        {
            get
            {
                double value;
                return _values.TryGetValue(name, out value) ? value : _instance.GetNamedNumber(name);
            }
            set { _values[name] = value; }
        }
    }

    /// <summary>
    /// Samples over an instance's height.
    /// </summary>
    public class MassAnalysis
    {
        private const int Samples = 5;
        private readonly ModelInstance _instance;

        public MassAnalysis(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The function's values at evenly spaced heights from the bottom to the top of the
        /// instance's solid (heights in feet from its bottom); none without a solid.
        /// </summary>
        public IEnumerable<double> AnalysisIntergration(Func<double, double> function)
        {
            var solid = _instance.Instance == null ? null : _instance.Solid;
            var box = solid == null ? null : solid.GetBoundingBox();
            if (box == null)
            {
                return new List<double>();
            }
            var height = box.Max.Z - box.Min.Z;
            return Enumerable.Range(0, Samples).Select(i => function(height * i / (Samples - 1))).ToList();
        }
    }

    /// <summary>Where a part sits on its host.</summary>
    public enum ComponentPType
    {
        None = 0,
        Internal,
        Contact
    }

    /// <summary>How a part's section shape is given.</summary>
    public enum DiamShapeTypeCategory
    {
        None = 0,
        Rectangle,
        ByShapeAttribute
    }

    /// <summary>The kinds of structure a component is (the code its model type starts with).</summary>
    public static class ModelType
    {
        public const string Other = "";
        public const string RC = "RC";
        /// <summary>Prefabricated reinforced-concrete wall panels.</summary>
        public const string G_JLQ = "G_JLQ";
    }

    /// <summary>How a component is located: at a point or along a line.</summary>
    public enum ComponentLocationType
    {
        None = 0,
        Position,
        LinearLocation
    }

    /// <summary>
    /// The named values of an instance, read by name.
    /// </summary>
    public class NamedValueReader
    {
        private readonly ModelInstance _instance;

        public NamedValueReader(ModelInstance instance)
        {
            _instance = instance;
        }

        public object this[string name]
        {
            get { return _instance.GetNamedValue(name); }
        }

        /// <summary>
        /// The named value as T, or the default when it is absent or of another type.
        /// </summary>
        public T GetValue<T>(string name, T defaultValue)
        {
            var value = _instance.GetNamedValue(name);
            return value is T ? (T)value : defaultValue;
        }
    }

    /// <summary>
    /// The model-level values of an instance: "HOST" is the instance of the element hosting its
    /// element (an opening's wall), any other name its named value.
    /// </summary>
    public class InstanceModel
    {
        private readonly ModelInstance _instance;

        public InstanceModel(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The name of the model the instance is built from: its element's name (its type's), else the instance's.</summary>
        public string Name
        {
            get { return (_instance.Instance == null ? null : _instance.Instance.Name) ?? _instance.Name ?? string.Empty; }
        }

        public T GetValue<T>(string name, T defaultValue)
        {
            object value;
            if (name == "HOST")
            {
                var familyInstance = _instance.Instance as IFamilyInstance;
                var host = familyInstance == null ? null : familyInstance.Host;
                value = host == null ? null : CurrentModel.Instances.FirstOrDefault(i => i.Instance != null && i.Instance.Id.IntegerValue == host.Id.IntegerValue);
            }
            else
            {
                value = _instance.GetNamedValue(name);
            }
            return value is T ? (T)value : defaultValue;
        }

        /// <summary>A named value of the instance as text (null when it has none).</summary>
        public string this[string name]
        {
            get
            {
                var value = _instance.GetNamedValue(name);
                return value == null ? null : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The solids of two instances combined by the Boolean operation; null when either has no
        /// solid or the operation fails.
        /// </summary>
        public ISolid ElementUtilsCreateSolidSolid(ModelInstance first, ModelInstance second, BooleanOperationsType operation)
        {
            var a = first == null || first.Instance == null ? null : first.Solid;
            var b = second == null || second.Instance == null ? null : second.Solid;
            var utils = BriraLin.Framework.MefContainer.Container == null ? null
                : BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RvtWrapper.Core.Utilities.IBooleanOperationsUtils>();
            if (a == null || b == null || utils == null)
            {
                return null;
            }
            try
            {
                return utils.ExecuteBooleanOperation(a, b, operation);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The properties of an instance by name.
    /// </summary>
    public class InstanceProperties : IEnumerable<InstancePropertyValue>
    {
        private readonly ModelInstance _instance;

        /// <summary>The parameters of the instance's element, in the element's order (none without one).</summary>
        private IList<InstancePropertyValue> Listed
        {
            get
            {
                return _instance.Instance == null ? new List<InstancePropertyValue>()
                    : _instance.Instance.Parameters.Select(p => new InstancePropertyValue(_instance.GetNamedValue(p.Definition.Name)) { Name = p.Definition.Name }).ToList();
            }
        }

        /// <summary>How many properties the instance lists.</summary>
        public int Count
        {
            get { return Listed.Count; }
        }

        /// <summary>The instance's property at this place of its list.</summary>
        public InstancePropertyValue this[int index]
        {
            get { return Listed[index]; }
        }

        public IEnumerator<InstancePropertyValue> GetEnumerator()
        {
            return Listed.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public InstanceProperties(ModelInstance instance)
        {
            _instance = instance;
        }

        public InstancePropertyValue this[string name]
        {
            get { return new InstancePropertyValue(_instance.GetNamedValue(name)); }
        }

        public bool Contains(string name)
        {
            return _instance.GetNamedValue(name) != null;
        }

        /// <summary>Whether the named property is present.</summary>
        public bool ContainsKey(string name)
        {
            return Contains(name);
        }

        /// <summary>The named property as T (its default when absent).</summary>
        public T Get<T>(string name)
        {
            return this[name].GetValue(default(T));
        }

        /// <summary>The named property as T (its default when absent).</summary>
        public T GetFirstOrDefaultValue<T>(string name)
        {
            return this[name].GetValue(default(T));
        }

        /// <summary>The named property as T, or the default.</summary>
        public T GetFirstOrDefaultValue<T>(string name, T defaultValue)
        {
            return this[name].GetValue(defaultValue);
        }
    }

    /// <summary>
    /// The value of one property of an instance.
    /// </summary>
    public class InstancePropertyValue
    {
        public InstancePropertyValue(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        /// <summary>The property's name, where the value was listed with it.</summary>
        public string Name { get; set; }

        /// <summary>The value as text (null when absent).</summary>
        public string GetValue()
        {
            return ToString();
        }

        /// <summary>The value as a number (0 when absent or not a number).</summary>
        public static explicit operator double(InstancePropertyValue value)
        {
            return value == null ? 0.0 : value.ValueToType<double>();
        }

        /// <summary>The value as text (null when absent).</summary>
        public override string ToString()
        {
            return Value == null ? null : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The component type of the component the property names (Null when it names none).
        /// </summary>
        public ComponentType ComponentType
        {
            get
            {
                var instance = Value as ModelInstance;
                return instance == null ? ComponentType.Null : instance.ComponentType;
            }
        }

        /// <summary>The value as T (its default when absent or not convertible).</summary>
        public T ValueToType<T>()
        {
            return GetValue(default(T));
        }

        /// <summary>
        /// The value as T (numbers converted), or the default when absent or not convertible.
        /// </summary>
        /// <summary>The value as T, or T's default.</summary>
        public T GetValue<T>()
        {
            return GetValue(default(T));
        }

        public T GetValue<T>(T defaultValue)
        {
            if (Value is T)
            {
                return (T)Value;
            }
            try
            {
                return Value == null ? defaultValue : (T)Convert.ChangeType(Value, typeof(T));
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return defaultValue;
            }
        }
    }

    /// <summary>
    /// The relationships of an instance: the components it meets, to be deducted.
    /// </summary>
    public class InstanceRelationships
    {
        private readonly ModelInstance _instance;

        public InstanceRelationships(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// One relationship per component that intersects the instance.
        /// </summary>
        public IList<InstanceRelationship> Deduct
        {
            get { return CurrentModel.GetIntersectComponents(_instance).Select(c => new InstanceRelationship(c)).ToList(); }
        }
    }

    /// <summary>
    /// A relationship with one related component: whatever its role is called, it names that
    /// component.
    /// </summary>
    public class InstanceRelationship
    {
        public InstanceRelationship(ModelInstance related)
        {
            Properties = new RelatedComponents(related);
        }

        public RelatedComponents Properties { get; private set; }

        public class RelatedComponents
        {
            private readonly ModelInstance _related;

            internal RelatedComponents(ModelInstance related)
            {
                _related = related;
            }

            public ModelInstance this[string role]
            {
                get { return _related; }
            }
        }
    }

    /// <summary>
    /// The key of a component: the define's name, code and type, where it is located, its
    /// define-level and instance-level properties.
    /// </summary>
    public class ComponentKey
    {
        private readonly ModelInstance _instance;

        public ComponentKey(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The instance the key is of.</summary>
        public ModelInstance Instance
        {
            get { return _instance; }
        }

        public string Name
        {
            get { return _instance.ComponentDef == null ? _instance.Name : _instance.ComponentDef.Name; }
        }

        /// <summary>The code of the component (its type's number).</summary>
        public string Code
        {
            get { return ((int)_instance.ComponentType).ToString(); }
        }

        /// <summary>The component's key (its define's name).</summary>
        public string Key
        {
            get { return Name; }
        }

        public ComponentType? ComponentType
        {
            get { return _instance.ComponentDef == null ? (ComponentType?)null : _instance.ComponentType; }
        }

        /// <summary>
        /// Located along a line when the element has a location curve, else at a point.
        /// </summary>
        public ComponentLocationType LocationType
        {
            get { return _instance.LocationCurve != null ? ComponentLocationType.LinearLocation : ComponentLocationType.Position; }
        }

        /// <summary>
        /// The instance's calculated results, one property each.
        /// </summary>
        public IList<PropertyInstance> CommonProperties
        {
            get
            {
                var status = _instance.AnalysisStatus;
                if (status == null)
                {
                    return new List<PropertyInstance>();
                }
                return status.Results.Select(pair => string.IsNullOrEmpty(pair.Value.Text)
                    ? (PropertyInstance)new DoublePropertyInstance(pair.Key, pair.Value.Value)
                    : new PropertyInstance(pair.Key, pair.Value.Text)).ToList();
            }
        }

        /// <summary>
        /// The element's parameters, one property each.
        /// </summary>
        public IList<PropertyInstance> SpecialProperties
        {
            get
            {
                var element = _instance.Instance;
                if (element == null || element.Parameters == null)
                {
                    return new List<PropertyInstance>();
                }
                return element.Parameters.Where(p => p.Definition != null)
                    .Select(p => p.StorageType == StorageType.Double
                        ? new DoublePropertyInstance(p.Definition.Name, p.AsDouble())
                        : new PropertyInstance(p.Definition.Name, p.StorageType == StorageType.Integer ? (object)p.AsInteger() : p.AsString()))
                    .ToList();
            }
        }

        /// <summary>
        /// The calculators the component's define names for its quantities (none here: the
        /// engine takes the calculators exported for the type).
        /// </summary>
        public IList<CustomCalculator> CustomCalculators
        {
            get { return new List<CustomCalculator>(); }
        }
    }

    /// <summary>
    /// A calculator a component define names for one kind of quantity.
    /// </summary>
    public class CustomCalculator
    {
        public CustomCalculator()
        {
            Calcs = new List<CustomCalculation>();
        }

        public string TypeForQuantity { get; set; }
        public IList<CustomCalculation> Calcs { get; private set; }
    }

    /// <summary>
    /// One quantity a custom calculator gives, and the property it reads.
    /// </summary>
    public class CustomCalculation
    {
        public string Key { get; set; }
        public CustomCalculationUnit QuantityUnit { get; set; }
    }

    public class CustomCalculationUnit
    {
        public BriraLin.RAC.Core.DB.Quantity.QuantityType Type { get; set; }
    }

    /// <summary>
    /// One property of a component: its name, value and whether it shows.
    /// </summary>
    public class PropertyInstance : IPropertyInstance
    {
        public PropertyInstance(string key, object result)
        {
            Key = key;
            Result = result;
            Visible = true;
        }

        public string Key { get; private set; }
        public object Result { get; protected set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// A numeric property; Confidence is how far its value is to be trusted (1 when calculated).
    /// </summary>
    public class DoublePropertyInstance : PropertyInstance
    {
        public DoublePropertyInstance(string key, double value)
            : base(key, value)
        {
            Value = value;
            Confidence = 1.0;
        }

        public double Value { get; private set; }
        public double Confidence { get; set; }
    }

    public interface IPropertyInstance
    {
        string Key { get; }
        object Result { get; }
        bool Visible { get; set; }
    }

    /// <summary>
    /// The storey of an instance: its level up to the next level above, and the components on it.
    /// </summary>
    public class FloorInfo
    {
        private readonly ModelInstance _instance;

        public FloorInfo(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The level of the instance's element, or null.
        /// </summary>
        public ILevel Level
        {
            get
            {
                var element = _instance.Instance;
                return element == null || element.Document == null || element.LevelId == null
                    ? null : element.Document.GetElement(element.LevelId) as ILevel;
            }
        }

        /// <summary>
        /// The storey height in m: from the level to the next level above (0 for the top level or
        /// without a level).
        /// </summary>
        public double Height
        {
            get
            {
                var level = Level;
                if (level == null)
                {
                    return 0.0;
                }
                var above = level.Document.GetAllElements().OfType<ILevel>()
                    .Where(l => l.Elevation > level.Elevation + 1e-9).Select(l => l.Elevation).ToList();
                return above.Count == 0 ? 0.0 : (above.Min() - level.Elevation) * 0.3048;
            }
        }

        /// <summary>
        /// The components on the storey, grouped by define.
        /// </summary>
        public FloorElementSet ElementSet
        {
            get
            {
                var level = Level;
                var levelId = level == null ? -1 : level.Id.IntegerValue;
                var instances = CurrentModel.Instances.Where(i => i.Instance != null && i.Instance.LevelId != null
                                                                   && i.Instance.LevelId.IntegerValue == levelId);
                return new FloorElementSet(instances.GroupBy(i => i.DefineByType)
                    .Select(g => new ElementAssembly(g.ToList())).ToList());
            }
        }
    }

    /// <summary>
    /// The components of a storey grouped by define.
    /// </summary>
    public class FloorElementSet
    {
        public FloorElementSet(IList<ElementAssembly> assemblies)
        {
            ElementAssemblies = assemblies;
        }

        public IList<ElementAssembly> ElementAssemblies { get; private set; }
    }

    /// <summary>
    /// The instances of one define: the define's key and its instances.
    /// </summary>
    public class ElementAssembly
    {
        public ElementAssembly(IList<ModelInstance> instances)
        {
            Instances = instances;
            Key = instances.Count == 0 ? null : instances[0].Key;
        }

        public ComponentKey Key { get; private set; }
        public IList<ModelInstance> Instances { get; private set; }
    }

    /// <summary>
    /// The component defines of the current model.
    /// </summary>
    public class ModelSchema
    {
        public ModelSchemaComponents Components
        {
            get { return new ModelSchemaComponents(); }
        }
    }

    public class ModelSchemaComponents
    {
        /// <summary>
        /// The define of the given Id in the current model, or null.
        /// </summary>
        public Defines.ComponentDefine GetByID(Guid id)
        {
            var model = CurrentModel.Model;
            return model == null || model.ModelComponentManager == null ? null : model.ModelComponentManager.GetComponentDefine(id);
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The options of the instance's geometry.
        /// </summary>
        public InstanceGeometryOptions Options
        {
            get { return new InstanceGeometryOptions(this); }
        }
    }

    /// <summary>A curve as placed.</summary>
    public class PlacedCurve
    {
        public PlacedCurve(ICurve curve)
        {
            Curve = curve;
        }

        public ICurve Curve { get; private set; }

        /// <summary>The end point (0 the start, 1 the end); null without a curve.</summary>
        public XYZ GetPoint(int index)
        {
            return Curve == null ? null : Curve.GetEndPoint(index);
        }
    }

    /// <summary>
    /// The options of an instance's geometry: its transform (instances are in model coordinates).
    /// </summary>
    public class InstanceGeometryOptions
    {
        private readonly ModelInstance _instance;

        public InstanceGeometryOptions(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The flag of the instance's geometry (its Flag value; 0 when unset).</summary>
        public int Flag
        {
            get { return _instance == null ? 0 : (int)_instance.GetNamedNumber("Flag"); }
        }

        public InstanceTransform Trans
        {
            get { return new InstanceTransform(); }
        }
    }

    /// <summary>
    /// A transform of an instance's geometry (the identity: instances are in model coordinates).
    /// </summary>
    public class InstanceTransform
    {
        private readonly ICurve _centralLine;

        public InstanceTransform()
        {
        }

        public InstanceTransform(ICurve centralLine)
        {
            _centralLine = centralLine;
        }

        /// <summary>The centre line as placed.</summary>
        public PlacedCurve UpdatedCentralLine
        {
            get { return new PlacedCurve(_centralLine); }
        }

        /// <summary>The transform without its scale.</summary>
        public InstanceTransform OmitScale()
        {
            return this;
        }

        /// <summary>A vector as the instance is placed: its geometry is in the model's frame, so the vector as it is.</summary>
        public XYZ OfVector(XYZ vector)
        {
            return vector;
        }
    }
}
