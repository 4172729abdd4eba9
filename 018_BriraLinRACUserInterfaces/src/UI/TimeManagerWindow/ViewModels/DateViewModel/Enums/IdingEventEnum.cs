namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums
{
    /// <summary>
    /// idle事件类型
    /// </summary>
    public enum IdingEventEnum
    {
        /// <summary>
        /// 空
        /// </summary>
        Null,

        /// <summary>
        /// 变色事件
        /// </summary>
        HighLight,

        /// <summary>
        /// 统计事件
        /// </summary>
        Statistics,

        /// <summary>
        /// 动画事件
        /// </summary>
        Animation,

        /// <summary>
        /// 移除事件
        /// </summary>
        RemoveIdingEvent,
    }
}
