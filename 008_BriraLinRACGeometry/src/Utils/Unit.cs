namespace BriraLin.RAC.Geometry
{
    /// <summary>
    /// Units of the foundation calculators' values: the volume unit, and the ratio their products are
    /// scaled by (the values are in metres, so 1).
    /// </summary>
    public static class Unit
    {
        public const string M3 = "m³";

        public const decimal VOLUMN_RATIO = 1m;

        public static decimal GetRatio()
        {
            return 1m;
        }
    }
}
