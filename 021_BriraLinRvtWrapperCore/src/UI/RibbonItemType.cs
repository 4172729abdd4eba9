namespace BriraLin.RvtWrapper.Core.UI
{
    /// <summary>
    /// 功能区子项类型
    /// </summary>
    public enum RibbonItemType
    {
        /// <summary>
        /// 推送按钮
        /// </summary>
        PushButton,
        /// <summary>
        /// 推送下拉按钮
        /// </summary>
        PulldownButton,
        /// <summary>
        /// 推送分割按钮
        /// </summary>
        SplitButton,
        /// <summary>
        /// 切换按钮
        /// </summary>
        ToggleButton,
        /// <summary>
        /// 单选按钮组
        /// </summary>
        RadioButtonGroup,
        /// <summary>
        /// 下拉列表按钮
        /// </summary>
        ComboBoxMember,
        /// <summary>
        /// 组合框
        /// </summary>
        ComboBox,
        /// <summary>
        /// 文本框
        /// </summary>
        TextBox,
    }
}
