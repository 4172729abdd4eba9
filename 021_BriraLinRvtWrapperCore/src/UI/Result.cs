namespace BriraLin.RvtWrapper.Core.UI
{
    /// <summary>
    /// 返回状态
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// 命令失败
        /// </summary>
        Failed = -1,
        /// <summary>
        /// 成功命令
        /// </summary>
        Succeeded = 0,
        /// <summary>
        /// 用户取消了一个操作而没有达到预期的效果
        /// </summary>
        Cancelled = 1,
    }
}
