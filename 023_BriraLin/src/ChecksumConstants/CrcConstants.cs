/*
 * Holds four unsigned 32-bit values in static fields, set once by the static constructor before
 * the class is first used; the fields stay writable afterwards.
 */
namespace ChecksumConstants {
    internal static class CrcConstants {
        internal static uint PrimaryPolynomial;
        internal static uint SecondaryPolynomial;
        internal static uint TertiaryPolynomial;
        internal static uint QuaternaryPolynomial;
        static CrcConstants () {
            PrimaryPolynomial = 3988292384u;
            SecondaryPolynomial = 2197175160u;
            TertiaryPolynomial = 3945912366u;
            QuaternaryPolynomial = 3582100097u;
        }
    }
}
