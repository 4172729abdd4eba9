/*
 * Offers tolerance-based double comparisons and scales raw values down by a 1000, 100 or 10 factor
 * found in a unit string.
 */
using System;

namespace BriraLin.GclZaojiaAPI.DB
{
    static class Utils
    {
        /// <summary>
        /// Values within 0.001 of each other, or of zero, count as equal.
        /// </summary>
        const double Epsilon = 0.001;
        static bool IsZero( this double value, double epsilon = Epsilon )
        {
            return Math.Abs( value ) <= epsilon;
        }

        public static bool IsNotZero( this double value, double epsilon = Epsilon )
        {
            return !IsZero( value, epsilon );
        }

        public static bool IsEqual( this double value, double other, double epsilon = Epsilon )
        {
            return Math.Abs( value - other ) <= epsilon;
        }


        public static double OriginalValueToRealValue( double originalValue, string unit )
        {
            if( string.IsNullOrEmpty( unit ) ) return originalValue;

            // Checked largest first, since a unit containing "1000" also contains "100" and "10";
            // for example, unit "1000" turns 2500 into 2.5.
            if( unit.Contains( "1000" ) ) return originalValue / 1000f;
            else if( unit.Contains( "100" ) ) return originalValue / 100f;
            else if( unit.Contains( "10" ) ) return originalValue / 10f;
            else return originalValue;

        }

    }
}
