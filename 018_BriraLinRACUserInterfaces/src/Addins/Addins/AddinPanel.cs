namespace BriraLin.RAC.UserInterfaces.Addins.Addins
{
    /// <summary>
    /// The add-in's own ribbon panel: the ribbon builder names it after this type
    /// (AddinPanelProvider.GetPanelName), and the command audit looks it up by that name.
    /// </summary>
    public sealed class AddinPanel
    {
    }
}
