namespace BriraLin.RAC.Core.DB.Constant
{
    /// <summary>The kind of a setting's value.</summary>
    public enum PropertyType
    {
        PROPERTY_STRING = 0,
        PROPERTY_INT,
        PROPERTY_FLOAT
    }

    /// <summary>The names of the rounding settings.</summary>
    public static class C_Puteny
    {
        /// <summary>The setting that rounds a component's quantity up.</summary>
        public const string CompUpCalc = "CompUpCalc";
    }

    /// <summary>The other measures of a component, by name.</summary>
    public enum MiscMeasureTypes
    {
        Angle30_Lenght = 0,
        Angle60_Lenght
    }
}
