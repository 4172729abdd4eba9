/*
 * Converts Revit's foot-based values to and from millimetres and metres for lengths, areas and
 * volumes, and does the same for each component of an XYZ. Every method scales by 304.8 mm or
 * 0.3048 m per foot, raised to the power of the dimension. It then rounds to digits decimals with
 * MidpointRounding.AwayFromZero. The default precision differs between methods (7, 8, 10 or 15).
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.Utilities
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IFeetUtils))]
    public class FeetUtils : IFeetUtils
    {
        public double ToMm(double feet, int digits = 10)
        {
            // Example: 2 ft * 304.8 = 609.6 mm.
            var value = feet * 304.8;
            // Math.Round throws ArgumentOutOfRangeException if digits is outside 0 to 15. This
            // applies to every method here.
            value = Math.Round(value, digits, MidpointRounding.AwayFromZero);
            return value;
        }

        public double MmTo(double mm , int digits = 10)
        {
            var value = mm / 304.8;
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        public double CMToFeet(double cm, int digits = 10)
        {
            // Centimetres are first scaled to millimetres, e.g. 30.48 cm becomes 304.8 mm, which
            // is 1 ft.
            return MmTo(cm * 10, digits);
        }

        public double ToMeter(double feet , int digits = 7)
        {
            return Math.Round(feet * 0.3048, digits, MidpointRounding.AwayFromZero);
        }

        public double MeterTo(double meter , int digits = 7)
        {
            var value = meter / 0.3048;
            return Math.Round(value,digits, MidpointRounding.AwayFromZero);
        }

        public double ToMm2(double feet , int digits = 10)
        {
            // Area squares the factor: 1 sq ft is 92903.04 mm².
            double value = feet * 304.8 * 304.8;
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        public double Mm2To(double mm, int digits = 10)
        {
            // The parentheses make the divisor the full squared factor, not two divisions in a
            // row.
            double result = mm / (304.8 * 304.8);
            return Math.Round(result, digits, MidpointRounding.AwayFromZero);
        }

        public double ToMeter2(double feet, int digits = 15)
        {
            // 1 sq ft is 0.09290304 m². The default of 15 digits is the most Math.Round accepts.
            return Math.Round(feet * 0.3048 * 0.3048, digits, MidpointRounding.AwayFromZero);
        }

        public double Meter2To(double meter , int digits = 15)
        {
            return Math.Round(meter / (0.3048 * 0.3048), digits, MidpointRounding.AwayFromZero);
        }

        public double ToMm3(double feet, int digits = 8)
        {
            // Volume cubes the factor: 1 cu ft is 28316846.592 mm³.
            return Math.Round(feet * 304.8 * 304.8 * 304.8, digits, MidpointRounding.AwayFromZero);
        }

        public double Mm3To(double mm, int digits = 8)
        {
            return Math.Round(mm / (304.8 * 304.8 * 304.8), digits, MidpointRounding.AwayFromZero);
        }

        public double ToMeter3(double feet, int digits = 15)
        {
            return Math.Round(feet * 0.3048 * 0.3048 * 0.3048, digits, MidpointRounding.AwayFromZero);
        }

        public double Meter3To(double meter, int digits = 15)
        {
            double value = meter / (0.3048 * 0.3048 * 0.3048);
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        public XYZ ToMm(XYZ xyz, int digits = 10)
        {
            // Each component is converted and rounded on its own with the same digits, so the
            // vector's length is not rounded as a whole.
            return new XYZ(ToMm(xyz.X, digits), ToMm(xyz.Y, digits), ToMm(xyz.Z, digits));
        }

        public XYZ MmTo(XYZ mm, int digits = 10)
        {
            return new XYZ(MmTo(mm.X, digits), MmTo(mm.Y, digits), MmTo(mm.Z, digits));
        }

        public XYZ ToMeter(XYZ xyz, int digits = 7)
        {
            return new XYZ(ToMeter(xyz.X, digits), ToMeter(xyz.Y, digits), ToMeter(xyz.Z, digits));   
        }

        public XYZ MeterTo(XYZ xyz, int digits = 7)
        {
            return new XYZ(MeterTo(xyz.X, digits), MeterTo(xyz.Y, digits), MeterTo(xyz.Z, digits));
        }

        public FeetUtils()
        {
        }
    }
}
