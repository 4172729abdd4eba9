namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views
{
    /// <summary>
    /// Whether a part of a structure info row shows.
    /// </summary>
    public enum VisibilityStates
    {
        VisibleState,
        HiddenState
    }
}
