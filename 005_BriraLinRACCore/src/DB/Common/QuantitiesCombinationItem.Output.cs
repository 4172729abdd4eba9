namespace BriraLin.RAC.Core.DB.Common
{
    /// <summary>
    /// How the output screen spreads the quantity over floors and separates it by layers, and its value.
    /// </summary>
    public partial class QuantitiesCombinationItem
    {
        public int FloorDiffusionMode { get; set; }

        public int LayerSeparationMode { get; set; }

        public string Value { get; set; }

        /// <summary>The item as text, the property it combines and how its value is expressed.</summary>
        public string ValueStr { get; set; }

        public int PropertyId { get; set; }

        public int ValueExpressType { get; set; }
    }
}
