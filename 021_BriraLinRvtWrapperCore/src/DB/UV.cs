using System;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// A point or vector in the parameter space of a face. Immutable: every operation returns a
	/// new object.
	/// </summary>
	public class UV : IUV
	{
		private const double Tolerance = 1.0e-9;

		private readonly double u;
		private readonly double v;

		public UV()
		{
		}

		public UV(double u, double v)
		{
			this.u = u;
			this.v = v;
		}

		public double U { get { return u; } }
		public double V { get { return v; } }

		public static UV Zero { get { return new UV(0.0, 0.0); } }
		public static UV BasisU { get { return new UV(1.0, 0.0); } }
		public static UV BasisV { get { return new UV(0.0, 1.0); } }

		public IUV Add(IUV B)
		{
			return new UV(u + B.U, v + B.V);
		}

		public IUV Subtract(IUV B)
		{
			return new UV(u - B.U, v - B.V);
		}

		public IUV Multiply(double B)
		{
			return new UV(u * B, v * B);
		}

		public IUV Divide(double B)
		{
			return new UV(u / B, v / B);
		}

		public IUV Negate()
		{
			return new UV(-u, -v);
		}

		public double DotProduct(IUV B)
		{
			return u * B.U + v * B.V;
		}

		/// <summary>
		/// The z component of the cross product of the two vectors taken in the plane.
		/// </summary>
		public double CrossProduct(IUV B)
		{
			return u * B.V - v * B.U;
		}

		public double GetLength()
		{
			return Math.Sqrt(u * u + v * v);
		}

		public IUV Normalize()
		{
			double length = GetLength();
			return length == 0.0 ? new UV(0.0, 0.0) : Divide(length);
		}

		public double DistanceTo(IUV B)
		{
			return Subtract(B).GetLength();
		}

		/// <summary>
		/// Angle from this vector to the given one, counter-clockwise, from 0 to 2 pi.
		/// </summary>
		public double AngleTo(IUV B)
		{
			double angle = Math.Atan2(CrossProduct(B), DotProduct(B));
			return angle < 0.0 ? angle + 2.0 * Math.PI : angle;
		}

		public bool IsAlmostEqualTo(IUV B)
		{
			return IsAlmostEqualTo(B, Tolerance);
		}

		public bool IsAlmostEqualTo(IUV B, double precision)
		{
			return Math.Abs(u - B.U) <= precision && Math.Abs(v - B.V) <= precision;
		}

		public bool IsUnitLength()
		{
			return Math.Abs(GetLength() - 1.0) <= Tolerance;
		}

		public bool IsZeroLength()
		{
			return GetLength() <= Tolerance;
		}

		public override string ToString()
		{
			return string.Format("({0:0.000000000}, {1:0.000000000})", u, v);
		}
	}
}
