namespace BriraLin.RAC.Core.Enums
{
    /// <summary>
    /// The special kind of a calculation set up in the project wizard; None: an ordinary one.
    /// </summary>
    public enum GlobalSpeType
    {
        None,
        TempData
    }
}
