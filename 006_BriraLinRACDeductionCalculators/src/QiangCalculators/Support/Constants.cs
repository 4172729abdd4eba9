namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>The property names and numbers the wall-panel calculators (NSA*) compare with.</summary>
    public static class Constants
    {
        public static class GeometryProperty
        {
            public const string Rkdx = "Rkdx";
            public const string Rkdg = "Rkdg";
            public const string Imx = "Imx";
        }

        public static class Numerical
        {
            public const double One = 1.0;
        }
    }
}
