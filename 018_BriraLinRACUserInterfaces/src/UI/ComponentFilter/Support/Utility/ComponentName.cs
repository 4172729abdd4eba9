namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The name of the mixed "other" level.
    /// </summary>
    public static class ComponentName
    {
        public const string QiTaHunHe = "其他混合";
    }
}
