namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// Whether a component lives in the model or in a table.
    /// </summary>
    public enum ComponentCategory
    {
        Model,
        Table,
        ZhuangShiCategory,

        // Other spellings callers use for the same categories.
        ModelCategory = Model,
        TableCategory = Table,
    }
}
