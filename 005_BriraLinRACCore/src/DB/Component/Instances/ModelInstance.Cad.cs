using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// An instance as the sketch-drawn (CAD) finish calculators read it: on which sides it closes a
    /// room (its IsHang/IsLeft/IsRight/IsUp/IsDown values), what kind of part it is, its face's
    /// offset and height and its extent in plan (mm), its face profile, the walls around it, and the
    /// deductions noted on it.
    /// </summary>
    public partial class ModelInstance
    {
        private readonly List<DeductObjInfor> m_deductObjInfor = new List<DeductObjInfor>();

        public double IsHang { get { return GetNamedNumber("IsHang"); } }
        public double IsLeft { get { return GetNamedNumber("IsLeft"); } }
        public double IsRight { get { return GetNamedNumber("IsRight"); } }
        public double IsUp { get { return GetNamedNumber("IsUp"); } }
        public double IsDown { get { return GetNamedNumber("IsDown"); } }

        /// <summary>Whether the part is counted by a coefficient (its IsXishu value is not 0).</summary>
        public bool IsXishu { get { return GetNamedNumber("IsXishu") != 0.0; } }

        /// <summary>Whether the part is a cabinet's own sealing board (its IsBgcfh value is not 0).</summary>
        public bool IsBgcfh { get { return GetNamedNumber("IsBgcfh") != 0.0; } }

        /// <summary>What kind of part of its component the instance is (its InternalComponentType value).</summary>
        public InternalComponentType InternalComponentType
        {
            get { return (InternalComponentType)(int)GetNamedNumber("InternalComponentType"); }
        }

        /// <summary>What the instance is in the building (its BuildingComponentType value).</summary>
        public BuildingComponentType BuildingComponentType
        {
            get { return (BuildingComponentType)(int)GetNamedNumber("BuildingComponentType"); }
        }

        /// <summary>How the instance is deducted (its DeductType value).</summary>
        public int DeductType
        {
            get { return (int)GetNamedNumber("DeductType"); }
        }

        /// <summary>The deductions noted on the instance.</summary>
        public List<DeductObjInfor> DeductObjInfor
        {
            get { return m_deductObjInfor; }
        }

        /// <summary>The level of the bottom of its face, in mm.</summary>
        public double FaceOffsetZ
        {
            get
            {
                var box = SolidBox();
                return box == null ? 0.0 : box.Min.Z * MmPerFoot;
            }
        }

        /// <summary>The height of its face, in mm.</summary>
        public double FaceHeight
        {
            get
            {
                var box = SolidBox();
                return box == null ? 0.0 : (box.Max.Z - box.Min.Z) * MmPerFoot;
            }
        }

        /// <summary>The largest X of the instance in plan, in mm (none without a solid).</summary>
        public double? CadMaxXInSketch
        {
            get
            {
                var box = SolidBox();
                return box == null ? (double?)null : box.Max.X * MmPerFoot;
            }
        }

        /// <summary>The largest Y of the instance in plan, in mm (none without a solid).</summary>
        public double? CadMaxYInSketch
        {
            get
            {
                var box = SolidBox();
                return box == null ? (double?)null : box.Max.Y * MmPerFoot;
            }
        }

        /// <summary>The module the instance is built from: its model.</summary>
        public InstanceModule Module
        {
            get { return new InstanceModule(new Model.Model(ModelType, this)); }
        }

        /// <summary>The instance's face part: its profile and values (null without a solid).</summary>
        public InstanceSubComponent SubComponent
        {
            get
            {
                var solid = Instance == null ? null : Solid;
                return solid == null ? null : new InstanceSubComponent(this, solid);
            }
        }

        /// <summary>The walls around the instance (those that meet it).</summary>
        public IList<RvtWrapper.Model.Elements.Wall2D> Profiles
        {
            get
            {
                return CurrentModel.GetIntersectComponents(this).Where(c => c.ComponentType == ComponentType.Qiang)
                    .Select(c => new RvtWrapper.Model.Elements.Wall2D(c.SolidBox())).ToList();
            }
        }

        internal IBoundingBoxXYZ SolidBox()
        {
            var solid = Instance == null ? null : Solid;
            return solid == null ? null : solid.GetBoundingBox();
        }
    }

    /// <summary>What kind of part of its component an instance is.</summary>
    public enum InternalComponentType
    {
        Main = 0,
        Dynamic,
        Accessory
    }

    /// <summary>What an instance is in the building.</summary>
    public enum BuildingComponentType
    {
        None = 0,
        UpperWall
    }

    /// <summary>A deduction noted on an instance: what is deducted, how much, how.</summary>
    public class DeductObjInfor
    {
        public DeductObjInfor(Guid id, double value, int deductType)
        {
            Id = id;
            Value = value;
            DeductType = deductType;
        }

        public Guid Id { get; private set; }
        public double Value { get; private set; }
        public int DeductType { get; private set; }
    }

    /// <summary>The module an instance is built from.</summary>
    public class InstanceModule
    {
        public InstanceModule(Model.Model model)
        {
            Model = model;
        }

        public Model.Model Model { get; private set; }
    }

    /// <summary>
    /// The face part of an instance: the profile of its largest vertical face (mm) and its named
    /// values.
    /// </summary>
    public class InstanceSubComponent
    {
        private readonly ModelInstance _instance;
        private readonly ISolid _solid;

        public InstanceSubComponent(ModelInstance instance, ISolid solid)
        {
            _instance = instance;
            _solid = solid;
        }

        public Geometry.PolyLine FaceProfile
        {
            get
            {
                var face = _solid.Faces == null ? null : _solid.Faces.Cast<IFace>()
                    .Where(f => f.EdgeLoops != null).OrderByDescending(f => f.Area).FirstOrDefault();
                var loop = face == null ? null : face.GetEdgesAsCurveLoops().FirstOrDefault();
                return loop == null ? null : new Geometry.PolyLine(loop.Select(c => c.GetEndPoint(0) * 304.8).ToList());
            }
        }

        public NamedValueDictionary NewBoundaryProperties
        {
            get { return new NamedValueDictionary(_instance); }
        }
    }

    /// <summary>
    /// An instance's named values as a dictionary (a name is present when it has a value).
    /// </summary>
    public class NamedValueDictionary
    {
        private readonly ModelInstance _instance;

        public NamedValueDictionary(ModelInstance instance)
        {
            _instance = instance;
        }

        public bool ContainsKey(string name)
        {
            return _instance != null && _instance.GetNamedValue(name) != null;
        }

        public object this[string name]
        {
            get { return _instance == null ? null : _instance.GetNamedValue(name); }
        }
        /// <summary>The instance whose values these are.</summary>
        public ModelInstance Instance
        {
            get { return _instance; }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Model
{
    /// <summary>
    /// The model an instance is built from: its type code, its values, the type of the project file
    /// it is in (the file's extension without the dot).
    /// </summary>
    public class Model
    {
        public Model(string type, Component.Instances.ModelInstance instance)
        {
            Type = type ?? string.Empty;
            ModelProperties = new Component.Instances.NamedValueDictionary(instance);
        }

        public string Type { get; private set; }

        public Component.Instances.NamedValueDictionary ModelProperties { get; private set; }

        /// <summary>The file the model is in: the current project's (empty without one).</summary>
        public string FilePath
        {
            get
            {
                var model = Component.Instances.CurrentModel.Model;
                return model == null ? string.Empty : model.PathName ?? string.Empty;
            }
        }

        /// <summary>The boundary the model's elements are fitted to (none: they stand as drawn).</summary>
        public object BoundaryAdaptedTo
        {
            get { return null; }
        }

        public string FileType
        {
            get
            {
                var model = Component.Instances.CurrentModel.Model;
                var path = model == null ? null : model.PathName;
                return string.IsNullOrEmpty(path) ? string.Empty : System.IO.Path.GetExtension(path).TrimStart('.');
            }
        }
    }
}

namespace BriraLin.RAC.Geometry
{
    using System.Collections.Generic;
    using System.Linq;
    using BriraLin.RvtWrapper.Core.DB;

    /// <summary>A closed polyline (its points in mm): its direction, reverse and area.</summary>
    public class PolyLine
    {
        public PolyLine(IList<XYZ> points)
        {
            Points = points;
        }

        public IList<XYZ> Points { get; private set; }

        private double SignedArea
        {
            get
            {
                var area = 0.0;
                for (var i = 0; i < Points.Count; i++)
                {
                    var a = Points[i];
                    var b = Points[(i + 1) % Points.Count];
                    area += a.X * b.Y - b.X * a.Y;
                }
                return area / 2.0;
            }
        }

        public bool IsClockwise
        {
            get { return SignedArea < 0; }
        }

        public double Area
        {
            get { return System.Math.Abs(SignedArea); }
        }

        public PolyLine Flip()
        {
            return new PolyLine(Points.Reverse().ToList());
        }
    }
}

namespace BriraLin.RvtWrapper.Model.Elements
{
    using BriraLin.RvtWrapper.Core.DB;

    /// <summary>A wall in plan: the level of its top, in mm.</summary>
    public class Wall2D
    {
        public Wall2D(IBoundingBoxXYZ box)
        {
            Maxz = box == null ? 0.0 : box.Max.Z * 304.8;
        }

        public double Maxz { get; private set; }
    }
}
