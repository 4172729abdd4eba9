namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models
{
    /// <summary>
    /// 布置国梁/压顶构件 
    /// </summary>
    public enum LayoutComponent
    {
        /// <summary>
        /// 布置国梁
        /// </summary>
        GuoLiang,
        /// <summary>
        /// 布置压顶
        /// </summary>
        YaDing
    }
}
