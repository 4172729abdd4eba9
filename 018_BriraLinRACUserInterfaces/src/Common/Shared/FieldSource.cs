namespace BriraLin.RAC.UserInterfaces.Common.Enums
{
    /// <summary>
    /// Where a conversion field comes from: a component property or a system variable.
    /// </summary>
    public enum FieldSource
    {
        PROPERTY,
        SYSVARI
    }
}
