namespace BriraLin.RAC.Utility.Tool
{
    /// <summary>
    /// The add-in's fixed names.
    /// </summary>
    public static class AppRes
    {
        /// <summary>
        /// The add-in's ribbon tab (RAC.addin's one Ribbon).
        /// </summary>
        public const string RIBBON_TAP_HOME = "BriraLin";
    }
}
