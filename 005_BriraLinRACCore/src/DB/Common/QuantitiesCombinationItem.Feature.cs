namespace BriraLin.RAC.Core.DB.Common
{
    /// <summary>
    /// What a quantity item is read from when its calculation is shown: the instance's result for
    /// the item (Other), its section area, or its volume less (or covering) the deducted concrete.
    /// </summary>
    public enum FeatureName
    {
        Other = 0,
        SectionArea,
        VolumeMinusHDJ,
        VolumeMinusHDJCover,
        RuleMinusHDJ
    }

    /// <summary>
    /// Whether a quantity is taken whole (before deduction) or net (after deduction).
    /// </summary>
    public enum PropertyMode
    {
        Whole = 0,
        NetArea,
        NetVolume
    }

    /// <summary>
    /// How the component check window reads the item's calculation from an instance.
    /// </summary>
    public partial class QuantitiesCombinationItem
    {
        /// <summary>What the item's quantity is read from.</summary>
        public FeatureName FeatureName { get; set; }

        /// <summary>Whether the item takes the whole or the net quantity.</summary>
        public PropertyMode PropertyType { get; set; }

        /// <summary>The calculation rule (result name) the item deducts by, for RuleMinusHDJ.</summary>
        public string CalculateRule { get; set; }

        /// <summary>Where the item's quantity is taken from.</summary>
        public int SourceType { get; set; }

        /// <summary>The direction the item's quantity is measured in.</summary>
        public int Direction { get; set; }
    }
}
