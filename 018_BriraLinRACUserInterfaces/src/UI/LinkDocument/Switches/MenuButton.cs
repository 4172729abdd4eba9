namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon
{
    /// <summary>
    /// Ribbon buttons whose use needs a right of the licence.
    /// </summary>
    public enum MenuButton
    {
        链接提资
    }
}
