/*
 * Tolerance-based comparisons and rounding for doubles as extension methods, with named
 * tolerances. Equality and zero tests default to 0.001, ordering tests default to 1e-7, and a
 * currency helper scales values by unit.
 */
using System;

namespace BriraLin.Framework.Utils
{
  public static class BMath
  {
    public const double Epsilon = 0.1;
    public const double Epsilon2 = 0.01;
    public const double Epsilon3 = 0.001;
    public const double Epsilon4 = 0.0001;
    public const double Epsilon5 = 0.00001;
    public const double Epsilon6 = 0.000001;
    public const double Epsilon7 = 0.0000001;
    public const double Epsilon8 = 0.00000001;
    public const double Epsilon9 = 0.000000001;
    public const double Epsilon10 = 0.0000000001;

    public const double EpsilonLength = 0.001;
    public const double EpsilonArea = 0.000001;
    public const double EpsilonVolume = 0.000000001;

    /// <summary>
    /// The test is inclusive: a difference exactly equal to Tolerance counts as equal.
    /// </summary>
    public static bool IsEqual(this double X, double Y, double Tolerance = EpsilonLength)
    {
      return (Math.Abs(X - Y) <= Tolerance);
    }

    public static bool IsNotEqual(this double X, double Y, double Tolerance = EpsilonLength)
    {
      return (Math.Abs(X - Y) <= Tolerance) == false;
    }

    public static bool IsZero(this double X, double Tolerance = EpsilonLength)
    {
      return Math.Abs(X) <= Tolerance;
    }

    public static bool IsNotZero(this double X, double Tolerance = EpsilonLength)
    {
      return Math.Abs(X) <= Tolerance == false;
    }

    public static bool IsGreater(this double X, double Y, double Tolerance = Epsilon7)
    {
      return X > Y + Tolerance;
    }

    /// <summary>
    /// Values just below Y still pass: 0.99999999 against 1 differs by 1e-8, which is under the
    /// default 1e-7.
    /// </summary>
    public static bool IsGreaterEqual(this double X, double Y, double Tolerance = Epsilon7)
    {
      return X > Y - Tolerance;
    }

    public static bool IsSmaller(this double X, double Y, double Tolerance = Epsilon7)
    {
      return X < Y - Tolerance;
    }

    public static bool IsSmallerEqual(this double X, double Y, double Tolerance = Epsilon7)
    {
      return X < Y + Tolerance;
    }

    public static double Round(this double X, double Tolerance = EpsilonLength)
    {
      // Snaps to the nearest multiple of Tolerance: 1.2346 with 0.001 gives 1234.6, then 1235,
      // then 1.235, and the product may carry floating-point error. Exact halves go to even,
      // because Math.Round defaults to banker's rounding.
      double value = Math.Round(X / Tolerance);
      value = value * Tolerance;
      return value;
    }

    public static double BRound(this double X, Int32 Decimals = 3)
    {
      // Unlike Round, halves go away from zero, so 0.5 at 0 decimals gives 1 where default
      // Math.Round gives 0.
      return Math.Round(X, Decimals, MidpointRounding.AwayFromZero);
    }

    #region Currency

    public static double OriginalValueToRealValue(this double X, string unit)
    {
      // The unit matches without regard to case, so "VND" scales by one million; other units
      // return X unchanged, and a null unit throws.
      switch (unit.ToLower())
      {
        case "vnd":
          return X * 1E6;
        default:
          return X;
      }
    }
    #endregion

  }
}
