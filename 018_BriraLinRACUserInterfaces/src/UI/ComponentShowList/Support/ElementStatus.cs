namespace BriraLin.RAC.UserInterfaces.Models.ExtensionsEvent
{
    /// <summary>
    /// Whether a view hides an element or shows it by its settings.
    /// </summary>
    public enum ElementStatus
    {
        VisibilityBySettings,
        Hidden
    }
}
