using System;

namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Units of the calculators' values: feet to metres and millimetres, areas and volumes in the
    /// model's units (feet) to m² and m³.
    /// </summary>
    public static class UnitConvertHelper
    {
        public static double ConvertFootToMeter(double feet)
        {
            return feet * 0.3048;
        }

        public static double ConvertFootToM(double feet)
        {
            return ConvertFootToMeter(feet);
        }

        public static double ConvertFootToMM(double feet)
        {
            return feet * 304.8;
        }

        public static double ConvertArea(double area, object units, int dimension)
        {
            return area * Math.Pow(0.3048, dimension);
        }

        public static double ConvertVolume(double volume, object units)
        {
            return volume * Math.Pow(0.3048, 3);
        }
    }
}
