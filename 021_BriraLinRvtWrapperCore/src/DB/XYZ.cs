using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// A point or vector in model space (internal units, feet). Immutable like the host's XYZ:
	/// every operation returns a new object. The wrappers copy it to and from the host's XYZ.
	/// </summary>
	public class XYZ
	{
		/// <summary>
		/// Tolerance of IsAlmostEqualTo, IsZeroLength and IsUnitLength when none is given.
		/// </summary>
		private const double Tolerance = 1.0e-9;

		private readonly double x;
		private readonly double y;
		private readonly double z;

		public XYZ()
		{
		}

		public XYZ(double x, double y, double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public double X { get { return x; } }
		public double Y { get { return y; } }
		public double Z { get { return z; } }

		public static XYZ Zero { get { return new XYZ(0.0, 0.0, 0.0); } }
		public static XYZ BasisX { get { return new XYZ(1.0, 0.0, 0.0); } }
		public static XYZ BasisY { get { return new XYZ(0.0, 1.0, 0.0); } }
		public static XYZ BasisZ { get { return new XYZ(0.0, 0.0, 1.0); } }

		/// <summary>
		/// Coordinate by index: 0 is X, 1 is Y, 2 is Z.
		/// </summary>
		public double this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return x;
					case 1: return y;
					case 2: return z;
					default: throw new ArgumentOutOfRangeException("index");
				}
			}
		}

		public XYZ Add(XYZ source)
		{
			return new XYZ(x + source.x, y + source.y, z + source.z);
		}

		public XYZ Subtract(XYZ source)
		{
			return new XYZ(x - source.x, y - source.y, z - source.z);
		}

		public XYZ Multiply(double value)
		{
			return new XYZ(x * value, y * value, z * value);
		}

		public XYZ Divide(double value)
		{
			return new XYZ(x / value, y / value, z / value);
		}

		public XYZ Negate()
		{
			return new XYZ(-x, -y, -z);
		}

		public double DotProduct(XYZ source)
		{
			return x * source.x + y * source.y + z * source.z;
		}

		public XYZ CrossProduct(XYZ source)
		{
			return new XYZ(y * source.z - z * source.y, z * source.x - x * source.z, x * source.y - y * source.x);
		}

		public double TripleProduct(XYZ middle, XYZ right)
		{
			return DotProduct(middle.CrossProduct(right));
		}

		public double GetLength()
		{
			return Math.Sqrt(x * x + y * y + z * z);
		}

		/// <summary>
		/// A zero-length vector stays zero, as there is no direction to keep.
		/// </summary>
		public XYZ Normalize()
		{
			double length = GetLength();
			return length == 0.0 ? new XYZ(0.0, 0.0, 0.0) : Divide(length);
		}

		public double DistanceTo(XYZ source)
		{
			return Subtract(source).GetLength();
		}

		/// <summary>
		/// Angle between the two vectors, from 0 to pi.
		/// </summary>
		public double AngleTo(XYZ source)
		{
			double lengths = GetLength() * source.GetLength();
			if (lengths == 0.0)
				return 0.0;
			double cos = Math.Max(-1.0, Math.Min(1.0, DotProduct(source) / lengths));
			return Math.Acos(cos);
		}

		/// <summary>
		/// Angle from this vector to the given one, both projected on the plane of the normal,
		/// counter-clockwise about the normal, from 0 to 2 pi.
		/// </summary>
		public double AngleOnPlaneTo(XYZ right, XYZ normal)
		{
			XYZ n = normal.Normalize();
			XYZ a = Subtract(n.Multiply(DotProduct(n)));
			XYZ b = right.Subtract(n.Multiply(right.DotProduct(n)));
			double angle = Math.Atan2(a.CrossProduct(b).DotProduct(n), a.DotProduct(b));
			return angle < 0.0 ? angle + 2.0 * Math.PI : angle;
		}

		public bool IsAlmostEqualTo(XYZ source)
		{
			return IsAlmostEqualTo(source, Tolerance);
		}

		public bool IsAlmostEqualTo(XYZ source, double tolerance)
		{
			return Math.Abs(x - source.x) <= tolerance && Math.Abs(y - source.y) <= tolerance && Math.Abs(z - source.z) <= tolerance;
		}

		public bool IsZeroLength()
		{
			return GetLength() <= Tolerance;
		}

		public bool IsUnitLength()
		{
			return Math.Abs(GetLength() - 1.0) <= Tolerance;
		}

		public static XYZ operator +(XYZ left, XYZ right)
		{
			return left.Add(right);
		}

		public static XYZ operator -(XYZ left, XYZ right)
		{
			return left.Subtract(right);
		}

		public static XYZ operator -(XYZ source)
		{
			return source.Negate();
		}

		public static XYZ operator *(XYZ left, double value)
		{
			return left.Multiply(value);
		}

		public static XYZ operator *(double value, XYZ right)
		{
			return right.Multiply(value);
		}

		public static XYZ operator /(XYZ left, double value)
		{
			return left.Divide(value);
		}

		public override string ToString()
		{
			return string.Format("({0:0.000000000}, {1:0.000000000}, {2:0.000000000})", x, y, z);
		}
	}
}
