namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping
{
    /// <summary>
    /// The columns that store a material mapping rule: its source type, whether it is in use and its
    /// level.
    /// </summary>
    public static class MaterialMappingRule
    {
        public const string COLUMN_TYPE = "TYPE";
        public const string COLUMN_USAGE = "USAGE";
        public const string COLUMN_LEVEL = "LEVEL";
    }
}
