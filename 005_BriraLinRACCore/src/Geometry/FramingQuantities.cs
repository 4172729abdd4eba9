namespace BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming
{
    /// <summary>
    /// Units of a framing quantity.
    /// </summary>
    public enum DisplayUnitType
    {
        Meter,
        FootUSMeasure,
        SquareMeter,
    }

    /// <summary>
    /// One quantity of a framing member: its value, its unit, and the value as displayed.
    /// </summary>
    public class CalculateResult
    {
        public double Value { get; set; }

        public DisplayUnitType unit { get; set; }

        public string SecondValue { get; set; }
    }
}

namespace BriraLin.RAC.Geometry.Calculate.DB.Component
{
    /// <summary>
    /// The axis-aligned box of a component's element (internal units).
    /// </summary>
    public class BoundingBox
    {
        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }
        public double ZMin { get; set; }
        public double ZMax { get; set; }
    }
}

namespace BriraLin.RAC.Core
{
    /// <summary>
    /// A point in model space.
    /// </summary>
    public class Point3D
    {
        public Point3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public BriraLin.RvtWrapper.Core.DB.XYZ ToXYZ()
        {
            return new BriraLin.RvtWrapper.Core.DB.XYZ(X, Y, Z);
        }
    }
}
