/*
 * Converts between degrees and radians; ToRadian(90) returns π/2 and ToAngle(Math.PI) returns
 * 180.0.
 */
using System;

namespace BriraLin.Framework.Utils
{
  public class Degree
  {
    public static Double ToRadian(Double value)
    {
      return Math.PI / 180.0 * value;
    }

    public static Double ToAngle(Double value)
    {
      return 180.0 / Math.PI * value;
    }

  }
}
