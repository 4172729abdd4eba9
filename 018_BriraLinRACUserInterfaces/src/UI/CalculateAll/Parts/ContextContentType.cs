namespace BriraLin.RAC.UserInterfaces.UI.InstanceAttributes.Enums
{
    /// <summary>
    /// The content the breadcrumb navigation shows.
    /// </summary>
    public enum ContextContentType
    {
        None,
        InstanceAttribute
    }
}
