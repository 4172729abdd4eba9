using BriraLin.RAC.RevitPropertyAdapter.Helper;

namespace BriraLin.RAC.RevitPropertyAdapter.UnitConvert
{
    /// <summary>
    /// Converts values from Revit's internal units (feet, square feet, cubic feet) to millimetres,
    /// square millimetres and cubic millimetres.
    /// </summary>
    public static class UnitConvert
    {
        private const double MillimetresPerFoot = 304.8;

        /// <summary>
        /// The value in millimetres (a length), square millimetres (an area) or cubic millimetres
        /// (a volume), as the type given says.
        /// </summary>
        public static double InternalUnitConvertToHaoMiByAutoMatch(double value, ConvertLengthType type)
        {
            switch (type)
            {
                case ConvertLengthType.Area:
                    return value * MillimetresPerFoot * MillimetresPerFoot;
                case ConvertLengthType.Volumn:
                    return value * MillimetresPerFoot * MillimetresPerFoot * MillimetresPerFoot;
                default:
                    return value * MillimetresPerFoot;
            }
        }
    }
}
