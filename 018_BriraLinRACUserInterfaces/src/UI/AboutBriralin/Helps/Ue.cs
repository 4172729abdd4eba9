namespace BriraLin.RAC.Modeling.Modules.Environment.Wpf.Lib
{
    /// <summary>
    /// Addresses the about box shows.
    /// </summary>
    public static class Ue
    {
        /// <summary>
        /// The address as this system shows it: unchanged, null as empty.
        /// </summary>
        public static string ModifyUriBasedOnSystem(string uri)
        {
            return uri ?? string.Empty;
        }
    }
}
