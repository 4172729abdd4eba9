namespace BriraLin.RAC.UserInterfaces.UI.CommonControl.Models
{
    /// <summary>
    /// 表达式值类型: what an edited expression gives.
    /// </summary>
    public enum ExpressionValueType
    {
        /// <summary>
        /// 公式: a quantity.
        /// </summary>
        Formual,

        /// <summary>
        /// 条件: true or false.
        /// </summary>
        Condition
    }
}
