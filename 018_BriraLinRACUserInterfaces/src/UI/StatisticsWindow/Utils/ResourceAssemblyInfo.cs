namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Utils
{
    /// <summary>
    /// The edition the add-in's resources are built for. The statistics window's developer keys
    /// (F11 swaps the bill grids, F12 names the edition) work only outside the network edition.
    /// </summary>
    public static class ResourceAssemblyInfo
    {
        /// <summary>
        /// True in the network edition; the desktop add-in leaves it false.
        /// </summary>
        public static bool IsNet { get; set; }
    }
}
