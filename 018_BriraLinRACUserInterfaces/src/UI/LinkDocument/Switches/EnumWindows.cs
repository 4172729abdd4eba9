namespace BriraLin.RAC.UserInterfaces.Addins.Ribbon
{
    /// <summary>
    /// Windows the ribbon switches to.
    /// </summary>
    public enum EnumWindows
    {
        /// <summary>The licence information (the rights the user has).</summary>
        MainWindowRightsShow
    }
}
