namespace BriraLin.RAC.ExtensionService.Core.Data
{
    /// <summary>
    /// No explicit values are given, so NotAllowRun is 0 and is the default. Reordering the members
    /// shifts every number.
    /// </summary>
    public enum ClientLimitType
    {
        /// <summary>
        /// 不允许进入系统
        /// </summary>
        NotAllowRun,

        /// <summary>
        /// 低配版
        /// </summary>
        Apapted,

        /// <summary>
        /// 最高版
        /// </summary>
        Newest
    }
}
