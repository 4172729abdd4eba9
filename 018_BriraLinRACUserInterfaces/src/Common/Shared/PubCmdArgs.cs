namespace BriraLin.RAC.Core.CoSysEventWithArgs
{
    /// <summary>
    /// The names of the commands the screens send messages under (CommandController).
    /// </summary>
    public static class PubCmdArgs
    {
        /// <summary>
        /// A warning to show to the user.
        /// </summary>
        public const string DISPLAY_WARNING_INFO = "DISPLAY_WARNING_INFO";
    }
}
