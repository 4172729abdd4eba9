/*
 * Converts inches to millimetres: 1 inch gives 1000/39.3700787 ≈ 25.4.
 */
namespace BriraLin.Framework.Utils
{
  public class BConvert
  {
    public static double InchesTo(double val)
    {
      return 1000 * val / 39.3700787;
    }
  }
}
