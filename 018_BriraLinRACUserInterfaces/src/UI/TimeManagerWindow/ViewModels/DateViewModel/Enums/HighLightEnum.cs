namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums
{
    /// <summary>
    /// 变色模式
    /// </summary>
    public enum HighLightEnum
    {
        /// <summary>
        /// 不变色
        /// </summary>
        NoHighLight,
        /// <summary>
        /// 高亮选择的进度项实例构件
        /// </summary>
        HighLightSelectItemInstances,
        /// <summary>
        /// 高亮选择的实例构件
        /// </summary>
        HighLightSelectdInstances,
        /// <summary>
        /// 高亮选择新增的实例构件
        /// </summary>
        HighLightAddInstances,
    }
}
