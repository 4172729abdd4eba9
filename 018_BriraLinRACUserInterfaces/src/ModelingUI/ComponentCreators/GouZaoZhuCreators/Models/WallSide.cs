namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models
{
    /// <summary>
    /// 墙面枚举
    /// </summary>
    public enum WallSide
    {
        /// <summary>
        /// 不设置
        /// </summary>
        Null,
        /// <summary>
        /// 内墙
        /// </summary>
        InsideWall,
        /// <summary>
        /// 外墙
        /// </summary>
        OutSideWall
    }
}
