namespace BriraLin.RAC.Core.DB.Quantity
{
    public partial class QuantityUnit
    {
        /// <summary>The unit's name as written (㎡, m, m³ ...); null when not given.</summary>
        public string Name { get; set; }

        /// <summary>A unit by its name: the kind of quantity it measures (m² an area, m³ a volume, m a length).</summary>
        public static implicit operator QuantityUnit(string name)
        {
            var unit = new QuantityUnit(null) { Name = name };
            var key = (name ?? string.Empty).ToLower().Trim();
            unit._type = key == "㎡" || key == "m2" || key == "m²" ? QuantityType.Area
                : key == "m³" || key == "m3" ? QuantityType.Volume
                : key == "m" ? QuantityType.Length : QuantityType.None;
            return unit;
        }
    }
}
