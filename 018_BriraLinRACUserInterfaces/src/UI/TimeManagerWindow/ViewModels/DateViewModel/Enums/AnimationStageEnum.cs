namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums
{
    /// <summary>
    /// 动画阶段枚举
    /// </summary>
    public enum AnimationStageEnum
    {
        /// <summary>
        /// 空
        /// </summary>
        Null,

        /// <summary>
        /// 开始阶段
        /// </summary>
        Srart,

        /// <summary>
        /// 超时阶段
        /// </summary>
        TimeOut,

        /// <summary>
        /// 继续阶段
        /// </summary>
        Continue,

        /// <summary>
        /// 中途暂停阶段
        /// </summary>
        HalfWayStop,

        /// <summary>
        /// 下个阶段
        /// </summary>
        NextStage,

        /// <summary>
        /// 上个阶段
        /// </summary>
        LastStage,

        /// <summary>
        /// 自定义显示
        /// </summary>
        CustomShow,
    }
}
