namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll.ViewModels
{
    /// <summary>
    /// Where a component stands, for the dialog's view of quantities above and below ground: on a level
    /// below the project's zero, or on or above it.
    /// </summary>
    public enum Category
    {
        BelowGround,
        GroundFloor
    }
}
