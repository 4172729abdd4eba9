namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    /// <summary>
    /// The names of the properties every component instance has.
    /// </summary>
    public static class CommonBuiltInInstanceProperties
    {
        /// <summary>
        /// The instance's name (名称).
        /// </summary>
        public const string InstanceName = "名称";
    }
}
