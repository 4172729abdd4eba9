namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls
{
    /// <summary>
    /// The state of a template's quota row.
    /// </summary>
    public enum DeState
    {
        None,
        Add,
    }
}
