namespace BriraLin.RAC.Core.Common
{
    /// <summary>
    /// How the calculate-all dialog counts a calculation: another product meters calculations by the
    /// components they take (计点) and asks before a large one; this product meters none.
    /// </summary>
    public static class CalculateService
    {
        /// <summary>
        /// Whether calculations are metered; never in this product.
        /// </summary>
        public static bool IsAccumulatePoint
        {
            get { return false; }
        }

        /// <summary>
        /// The component count from which a metered calculation is confirmed first.
        /// </summary>
        public static int Tblbjsz
        {
            get { return int.MaxValue; }
        }
    }
}
