using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Calculate.PropertyAdapter.Drawing;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using Wrapper = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// The codes of the groove values (each code is its name).
    /// </summary>
    public static class Property
    {
        public const string L = "L";
        public const string B = "B";
        public const string Sc = "SC";
        public const string Sd = "SD";
        public const string Vc = "VC";
        public const string SDS = "SDS";
        public const string SDS2 = "SDS2";
        public const string SDSW = "SDSW";
        public const string FESW = "FESW";
        public const string Thickness = "Thickness";
    }

    /// <summary>
    /// Names of the grooves' border planes.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// The name of a border plane ordered by its horizontal direction, placing mode and offset.
        /// </summary>
        public static string XLOrderByMethod(EProperty direction, EProperty mode, EProperty offset)
        {
            return string.Join("_", direction, mode, offset);
        }
    }

    /// <summary>
    /// A result that failed, with why.
    /// </summary>
    public class FailResult : InterResult
    {
        public FailResult(string message)
        {
            IsSucceed = false;
            ErrorMessage = message;
        }
    }

    /// <summary>
    /// A composite of eaves gutters (挑檐天沟) and its members.
    /// </summary>
    public class TiaoYanTianGouComponent
    {
        private readonly AssociationComponent _component;

        private TiaoYanTianGouComponent(AssociationComponent component)
        {
            _component = component;
        }

        public IList<ModelInstance> Children
        {
            get { return _component.Children; }
        }

        public static explicit operator TiaoYanTianGouComponent(AssociationComponent component)
        {
            return new TiaoYanTianGouComponent(component);
        }
    }

    /// <summary>
    /// A composite of waist lines (腰线) and its members: the texts of its element's parameters and
    /// the differences of its built-in values (none recorded here).
    /// </summary>
    public class YaoXianComponent
    {
        private readonly AssociationComponent _component;

        private YaoXianComponent(AssociationComponent component)
        {
            _component = component;
        }

        public IList<ModelInstance> Children
        {
            get { return _component.Children; }
        }

        public IDictionary<string, object> BuiltinDifferences
        {
            get { return new Dictionary<string, object>(); }
        }

        public IStringImformation GetStringProperty(string name)
        {
            var parameter = _component.Instance == null ? null : _component.Instance.GetParameter(name);
            return new StringImformation(name, parameter == null ? string.Empty : parameter.Value.ValueText);
        }

        public static explicit operator YaoXianComponent(AssociationComponent component)
        {
            return new YaoXianComponent(component);
        }
    }

    public interface IStringImformation
    {
        string Name { get; }

        string Value { get; }
    }

    internal class StringImformation : IStringImformation
    {
        public StringImformation(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>
    /// The names of the waist-line values.
    /// </summary>
    public static class PropertyAPINameCollection
    {
        public const string PropdGaoDu = "Prop_dGaoDu";
    }

    /// <summary>
    /// The part names a component is read by.
    /// </summary>
    public static class ConstName
    {
        /// <summary>
        /// 原主体构件: the component's own body.
        /// </summary>
        public const string YuanZhuQiZhiJian = "YuanZhuQiZhiJian";
    }

    /// <summary>
    /// The kinds of part a component's body is: geometry, a room or an area.
    /// </summary>
    public static class Guids
    {
        public static class Property
        {
            public static class Component
            {
                public static readonly Guid GeometryInstance = new Guid("6e3c2b0a-2f4d-4c1e-9a51-000000000001");
                public static readonly Guid Autodesk_Revit_DB_RoomInstance = new Guid("6e3c2b0a-2f4d-4c1e-9a51-000000000002");
                public static readonly Guid Autodesk_Revit_DB_AreaInstance = new Guid("6e3c2b0a-2f4d-4c1e-9a51-000000000003");
            }
        }
    }

    /// <summary>
    /// A part of a component: its kind and the component.
    /// </summary>
    public class ComponentRef
    {
        public ComponentRef(ModelInstance instance, Guid componentType)
        {
            Instance = instance;
            ComponentType = componentType;
        }

        public ModelInstance Instance { get; private set; }

        public Guid ComponentType { get; private set; }
    }

    /// <summary>
    /// A component's body given as its geometry.
    /// </summary>
    public class GeometryInstance : ComponentRef
    {
        public GeometryInstance(ModelInstance instance)
            : base(instance, Guids.Property.Component.GeometryInstance)
        {
        }
    }

    /// <summary>
    /// The parts of components.
    /// </summary>
    public static class ComponentRefExtensions
    {
        /// <summary>
        /// A part of the component: its body is a room, an area, or (for any other element) its geometry.
        /// </summary>
        public static ComponentRef getCompoent(this ModelInstance instance, string name)
        {
            var element = instance == null ? null : instance.Instance;
            if (element is Wrapper.Architecture.IRoom)
            {
                return new Wrapper.RoomInstance(instance);
            }
            if (element is Wrapper.IArea)
            {
                return new Wrapper.AreaInstance(instance);
            }
            return new GeometryInstance(instance);
        }
    }

    /// <summary>
    /// A face of a body and its shape.
    /// </summary>
    public class ShapeFace
    {
        public ShapeFace(Wrapper.IFace face)
        {
            Face = face;
            Shape = new FaceShape(face.Area);
        }

        public Wrapper.IFace Face { get; private set; }

        public FaceShape Shape { get; private set; }
    }

    /// <summary>
    /// The area of a face (AreaL: in m²).
    /// </summary>
    public class FaceShape
    {
        public FaceShape(double area)
        {
            AreaL = area * 0.3048 * 0.3048;
        }

        public double AreaL { get; private set; }
    }

    /// <summary>
    /// A set of faces of a body.
    /// </summary>
    public class FaceSet
    {
        private readonly IList<Wrapper.IFace> _faces;

        public FaceSet(IEnumerable<Wrapper.IFace> faces)
        {
            _faces = faces.ToList();
        }

        public IList<Wrapper.IFace> GetFaces()
        {
            return _faces;
        }
    }

    /// <summary>
    /// The faces of a body: all, the top (facing up), the sides (level normals), the horizontal ones
    /// (up or down) and the back (the side facing away from the body's facing).
    /// </summary>
    public class BodyGeometry
    {
        public BodyGeometry(IList<Wrapper.IFace> faces, Wrapper.XYZ facing)
        {
            Face = faces.Select(f => new ShapeFace(f)).ToList();
            Func<Wrapper.IFace, Wrapper.XYZ> normal = f => f.ComputeNormal(f.GetBoundingBox().Min);
            Top = new FaceSet(faces.Where(f => Math.Abs(normal(f).Z - 1.0) < 1e-6));
            HorizontalFace = new FaceSet(faces.Where(f => Math.Abs(Math.Abs(normal(f).Z) - 1.0) < 1e-6));
            Side = new FaceSet(faces.Where(f => Math.Abs(normal(f).Z) < 1e-6));
            var back = facing == null ? null : facing.Negate();
            Back = new FaceSet(faces.Where(f => back != null && normal(f).IsAlmostEqualTo(back)).DefaultIfEmpty(faces.FirstOrDefault()).Where(f => f != null));
        }

        public IList<ShapeFace> Face { get; private set; }
        public FaceSet Top { get; private set; }
        public FaceSet Side { get; private set; }
        public FaceSet HorizontalFace { get; private set; }
        public FaceSet Back { get; private set; }
    }

    public static class GeometryTool
    {
        /// <summary>
        /// The faces of the body's element.
        /// </summary>
        public static BodyGeometry GetGeometryByInstanceRef(GeometryInstance instance)
        {
            var element = instance == null || instance.Instance == null ? null : instance.Instance.Instance;
            var faces = BriraLin.RAC.Geometry.GeometryUtils.GetSolids(element).SelectMany(s => s.Faces.Cast<Wrapper.IFace>()).ToList();
            var familyInstance = element as Wrapper.IFamilyInstance;
            return new BodyGeometry(faces, familyInstance == null ? null : familyInstance.FacingOrientation);
        }
    }

    /// <summary>
    /// The edges of a body: L, the length of its longest edge (internal units).
    /// </summary>
    public class EdgeHelper
    {
        public EdgeHelper(GeometryInstance instance)
        {
            var element = instance == null || instance.Instance == null ? null : instance.Instance.Instance;
            var edges = BriraLin.RAC.Geometry.GeometryUtils.GetSolids(element).SelectMany(s => s.Edges.Cast<Wrapper.IEdge>()).ToList();
            L = edges.Count == 0 ? 0.0 : edges.Max(e => e.ApproximateLength);
        }

        public double L { get; private set; }
    }
}

namespace BriraLin.RvtWrapper.Core.DB
{
    /// <summary>
    /// A component's body that is a room; its area element (none for a room).
    /// </summary>
    public class RoomInstance : BriraLin.RAC.InitializationCalculators.QiTaCalculators.ComponentRef
    {
        public RoomInstance(BriraLin.RAC.Core.DB.Component.Instances.ModelInstance instance)
            : base(instance, BriraLin.RAC.InitializationCalculators.QiTaCalculators.Guids.Property.Component.Autodesk_Revit_DB_RoomInstance)
        {
        }

        public IArea Area
        {
            get { return Instance == null ? null : Instance.Instance as IArea; }
        }
    }

    /// <summary>
    /// A component's body that is an area; its area element.
    /// </summary>
    public class AreaInstance : BriraLin.RAC.InitializationCalculators.QiTaCalculators.ComponentRef
    {
        public AreaInstance(BriraLin.RAC.Core.DB.Component.Instances.ModelInstance instance)
            : base(instance, BriraLin.RAC.InitializationCalculators.QiTaCalculators.Guids.Property.Component.Autodesk_Revit_DB_AreaInstance)
        {
        }

        public IArea Area
        {
            get { return Instance == null ? null : Instance.Instance as IArea; }
        }
    }
}

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators.Colloction
{
    /// <summary>
    /// The codes of the collected values: the offset along the facing.
    /// </summary>
    public static class Colloction
    {
        public const string OrientationOff = "OrientationOff";
    }
}
