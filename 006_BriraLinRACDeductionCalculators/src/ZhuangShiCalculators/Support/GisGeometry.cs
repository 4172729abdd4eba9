using System;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.GIS.Geometry2D
{
    /// <summary>
    /// A point or direction (X, Y and, for a 3D one, Z), in the model's units.
    /// </summary>
    public class Vector
    {
        public Vector(double x, double y)
            : this(x, y, 0.0)
        {
        }

        public Vector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector(Geometry3D.Direction direction)
        {
            X = direction == Geometry3D.Direction.PositiveX ? 1 : direction == Geometry3D.Direction.NegativeX ? -1 : 0;
            Y = direction == Geometry3D.Direction.PositiveY ? 1 : direction == Geometry3D.Direction.NegativeY ? -1 : 0;
            Z = direction == Geometry3D.Direction.PositiveZ ? 1 : direction == Geometry3D.Direction.NegativeZ ? -1 : 0;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        /// <summary>West to east (the X axis).</summary>
        public static Vector WestEast
        {
            get { return new Vector(1, 0, 0); }
        }

        /// <summary>South to north (the Y axis).</summary>
        public static Vector NorthSouth
        {
            get { return new Vector(0, 1, 0); }
        }

        /// <summary>Up (the Z axis).</summary>
        public static Vector Z_Axis
        {
            get { return new Vector(0, 0, 1); }
        }

        /// <summary>The vector as it is.</summary>
        public Vector Positive
        {
            get { return this; }
        }

        /// <summary>The vector reversed.</summary>
        public Vector Negative
        {
            get { return new Vector(-X, -Y, -Z); }
        }

        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public double DistanceTo(Vector other)
        {
            return Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));
        }
    }

    /// <summary>Which way a closed boundary runs.</summary>
    public enum LinearDirection
    {
        CCW = 0,
        CW
    }

    /// <summary>
    /// A plane by its origin and two axes.
    /// </summary>
    public class Plane
    {
        public Plane(Vector origin, Vector xAxis, Vector yAxis)
        {
            Origin = origin;
            XAxis = xAxis;
            YAxis = yAxis;
        }

        public Vector Origin { get; private set; }
        public Vector XAxis { get; private set; }
        public Vector YAxis { get; private set; }
    }

    /// <summary>
    /// A curve between two points; Radius is 0 for a straight one.
    /// </summary>
    public abstract class Curve
    {
        protected Curve(Vector start, Vector end)
        {
            PointAtStartPoint = start;
            PointAtEndPoint = end;
        }

        public Vector PointAtStartPoint { get; protected set; }
        public Vector PointAtEndPoint { get; protected set; }

        public virtual double Radius
        {
            get { return 0.0; }
        }

        public double Length
        {
            get { return PointAtStartPoint.DistanceTo(PointAtEndPoint); }
        }

        public abstract Curve Clone();

        /// <summary>Swaps the ends.</summary>
        public void Reverse()
        {
            var start = PointAtStartPoint;
            PointAtStartPoint = PointAtEndPoint;
            PointAtEndPoint = start;
        }
    }

    /// <summary>
    /// An arc of a region's boundary (its radius not 0).
    /// </summary>
    public class ArcCurve : Curve
    {
        private readonly double _radius;

        public ArcCurve(Vector start, Vector end, double radius)
            : base(start, end)
        {
            _radius = radius;
        }

        public override double Radius
        {
            get { return _radius; }
        }

        public override Curve Clone()
        {
            return new ArcCurve(PointAtStartPoint, PointAtEndPoint, _radius);
        }
    }

    /// <summary>
    /// A straight boundary line of a region in plan; it bounds a vertical side when it is level.
    /// </summary>
    public class BLine : Geometry3D.Line3D
    {
        public BLine(Vector start, Vector end)
            : base(start, end)
        {
        }

        /// <summary>Whether the side it bounds stands vertical (the line is level).</summary>
        public bool IsVertical
        {
            get { return Math.Abs(PointAtStartPoint.Z - PointAtEndPoint.Z) < 1e-9; }
        }

        public override Curve Clone()
        {
            return new BLine(PointAtStartPoint, PointAtEndPoint);
        }
    }
}

namespace BriraLin.GIS.Geometry3D
{
    using BriraLin.GIS.Geometry2D;

    /// <summary>The axis directions.</summary>
    public enum Direction
    {
        PositiveX = 0,
        NegativeX,
        PositiveY,
        NegativeY,
        PositiveZ,
        NegativeZ
    }

    /// <summary>A straight line in space.</summary>
    public class Line3D : Curve
    {
        public Line3D(Vector start, Vector end)
            : base(start, end)
        {
        }

        public override Curve Clone()
        {
            return new Line3D(PointAtStartPoint, PointAtEndPoint);
        }
    }
}
