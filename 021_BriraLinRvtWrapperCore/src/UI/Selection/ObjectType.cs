namespace BriraLin.RvtWrapper.Core.UI.Selection
{
    /// <summary>
    /// 拾取对象类型
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// 无
        /// </summary>
        Nothing,
        /// <summary>
        /// 允许在被选中处
        /// </summary>
        Element,
        /// <summary>
        /// 允许元素上选择特定点
        /// </summary>
        PointOnElement,
        /// <summary>
        /// 允许选择边缘
        /// </summary>
        Edge,
        /// <summary>
        /// 允许选择面
        /// </summary>
        Face,


        /// <summary>
        /// 允许选择从链接模型中选择元素
        /// <para>请注意，此选项仅返回模型（部分）不是从典型的链接模型选择的链接部分，如空间、房间等
        /// </para>
        /// </summary>
        LinkedElement
    }
}
