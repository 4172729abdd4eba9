namespace BriraLin.RAC.Core.DB.Component.Types
{
    /// <summary>
    /// Whether a component lives in the model or in a table.
    /// </summary>
    public enum ComponentCategory
    {
        Model,
        Table,
    }
}
