/*
 * Small geometry value types: Vector3d does component-wise arithmetic and dot products, and
 * GeoLineSegment keeps two Vector3d endpoints behind the IGeoLineSegment interface. Line is an
 * empty abstract base that GeoLineSegment derives from.
 */
using System;

namespace BriraLin.RAC.Geometry
{
    /// <summary>
    /// 三维向量（点）。Norm 是长度的平方。
    /// </summary>
    public struct Vector3d
    {
        public static readonly Vector3d AxisX = new Vector3d(1.0, 0.0, 0.0);
        public static readonly Vector3d AxisY = new Vector3d(0.0, 1.0, 0.0);
        public static readonly Vector3d AxisZ = new Vector3d(0.0, 0.0, 1.0);

        /// <summary>
        /// Chains to the parameterless constructor so that the struct's auto-property backing
        /// fields are assigned before the setters below run, which C# requires in struct
        /// constructors before C# 11.
        /// </summary>
        public Vector3d(double x, double y, double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// 长度的平方。
        /// </summary>
        public double Norm()
        {
            // The dot product with itself, so (3, 4, 0) gives 9 + 16 = 25.
            return Dot(this);
        }

        public double Length()
        {
            // The square root of Norm, so (3, 4, 0) gives 5.
            return Math.Sqrt(Norm());
        }

        public double Dot(Vector3d other)
        {
            return X * other.X + Y * other.Y + Z * other.Z;
        }

        public static Vector3d operator +(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Vector3d operator *(Vector3d a, double s)
        {
            return new Vector3d(a.X * s, a.Y * s, a.Z * s);
        }

        /// <summary>
        /// Dividing by zero follows IEEE double rules, giving infinity or NaN components rather
        /// than throwing.
        /// </summary>
        public static Vector3d operator /(Vector3d a, double s)
        {
            return new Vector3d(a.X / s, a.Y / s, a.Z / s);
        }
    }

    /// <summary>
    /// 线（几何线的基类）。
    /// </summary>
    public abstract class Line
    {
    }

    /// <summary>
    /// 线段：起点与终点。
    /// </summary>
    public interface IGeoLineSegment
    {
        Vector3d StartPoint { get; }

        Vector3d EndPoint { get; }
    }

    /// <summary>
    /// 两点间的线段。
    /// </summary>
    public class GeoLineSegment : Line, IGeoLineSegment
    {
        public GeoLineSegment(Vector3d startPoint, Vector3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// The private setters fix both endpoints at construction.
        /// </summary>
        public Vector3d StartPoint { get; private set; }

        public Vector3d EndPoint { get; private set; }
    }
}
