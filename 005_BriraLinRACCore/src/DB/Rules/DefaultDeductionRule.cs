namespace BriraLin.RAC.Core.DB.Rules
{
    /// <summary>
    /// 扣减规则
    /// </summary>
    public class DefaultDeductionRule
    {
        #region Properties

        /// <summary>
        /// 规则序号，应要求为1
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 扣减规则，数值0表示“不扣减”，数值1表示“按小构件扣减”
        /// </summary>
        public int RuleValue { get; set; }

        /// <summary>
        /// 保留
        /// </summary>
        public bool IsValid { get; set; }
        #endregion
    }
}
