namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The door, window and lintel calculators' results: the default (blank-valued) result of a
    /// calculator that writes its fields into the options' property list, and a lintel's area,
    /// volume and length kept as named values (0 when not given).
    /// </summary>
    public partial class InterResult
    {
        public static InterResult DEFAULTINTERRESULT
        {
            get { return new InterResult(); }
        }

        public double Area
        {
            get { return this["Area"] as double? ?? 0.0; }
            set { this["Area"] = value; }
        }

        public double Volume
        {
            get { return this["Volume"] as double? ?? 0.0; }
            set { this["Volume"] = value; }
        }

        public double Length
        {
            get { return this["Length"] as double? ?? 0.0; }
            set { this["Length"] = value; }
        }
    }
}
