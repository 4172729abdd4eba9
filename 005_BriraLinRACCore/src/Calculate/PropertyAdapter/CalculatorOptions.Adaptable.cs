using System;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// A point or direction in millimetres, as the formwork calculators lay out their bricks.
    /// </summary>
    public struct Vector3
    {
        public Vector3(double x, double y, double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public double DistanceTo(Vector3 other)
        {
            var x = other.X - X;
            var y = other.Y - Y;
            var z = other.Z - Z;
            return Math.Sqrt(x * x + y * y + z * z);
        }

        public static Vector3 FromFeet(XYZ point)
        {
            return new Vector3(point.X * 304.8, point.Y * 304.8, point.Z * 304.8);
        }

        public XYZ ToFeet()
        {
            return new XYZ(X / 304.8, Y / 304.8, Z / 304.8);
        }
    }

    /// <summary>
    /// A component a formwork layout adapts to: its solid, where it stands, and its parameters as text.
    /// </summary>
    public interface IAdaptable
    {
        ISolid CreateSolid();

        GeometryInfo GetGeometryInfo();

        string GetStrPropValueEx(string name);
    }

    /// <summary>
    /// Where a component stands: its location point (the bottom centre of its box where it has none), mm.
    /// </summary>
    public class GeometryInfo
    {
        private readonly IElement _element;

        public GeometryInfo(IElement element)
        {
            _element = element;
        }

        public Vector3 GetPosition()
        {
            var point = _element == null ? null : _element.Location as ILocationPoint;
            if (point != null)
            {
                return Vector3.FromFeet(point.Point);
            }
            var box = _element == null ? null : _element.get_BoundingBox(null);
            return box == null ? new Vector3(0, 0, 0) : Vector3.FromFeet(new XYZ((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2, box.Min.Z));
        }
    }

    /// <summary>
    /// The current instance as a component a layout adapts to.
    /// </summary>
    public partial class ComponentData : IAdaptable
    {
        private readonly ModelInstance _instance;

        public ComponentData(ModelInstance instance)
        {
            _instance = instance;
        }

        public ISolid CreateSolid()
        {
            return _instance == null ? null : _instance.Solid;
        }

        public GeometryInfo GetGeometryInfo()
        {
            return new GeometryInfo(_instance == null ? null : _instance.Instance);
        }

        public string GetStrPropValueEx(string name)
        {
            return _instance == null ? null : _instance.GetParameter(name).Value.ValueText;
        }
    }

    public partial class CalculatorOptions
    {
        public IAdaptable ComponentData
        {
            get { return new ComponentData(CurrentInstance); }
        }
    }
}
