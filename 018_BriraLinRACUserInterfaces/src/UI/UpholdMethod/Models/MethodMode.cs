namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.Models
{
    /// <summary>
    /// 运维流程模式
    /// </summary>
    public enum MethodMode
    {
        /// <summary>
        /// 空
        /// </summary>
        Null,

        /// <summary>
        /// 参数选择模式
        /// </summary>
        MethodMode_Parameter,
        /// <summary>
        /// 图形选择模式
        /// </summary>
        MethodMode_Graph,
    }

}
