namespace BriraLin.RAC.ExtensionService.Core.Data
{
    /// <summary>
    /// Success is 0 and so is the default. An unset result therefore reads as Success.
    /// </summary>
    public enum ClientRequestResultType
    {
        /// <summary>
        /// 在线验证成功
        /// </summary>
        Success,
        /// <summary>
        /// 在线验证失败
        /// </summary>
        Fail
    }
}
