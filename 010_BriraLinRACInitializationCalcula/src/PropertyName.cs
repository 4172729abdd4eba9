namespace BriraLin.RAC.InitializationCalculators
{
    /// <summary>
    /// Names of the component properties the calculators report or read (a property's name is its
    /// code: the code its calculator or property adapter is exported under).
    /// </summary>
    public static class PropertyName
    {
        public const string QC = "QC";
        public const string Bl = "BL";
        public const string LiangWidth = "B";
        public const string Xj = "XJ";
        public const string Ys = "YS";
        public const string Yvm = "Yvm";
        public const string Qxtt = "QXTT";
    }
}
