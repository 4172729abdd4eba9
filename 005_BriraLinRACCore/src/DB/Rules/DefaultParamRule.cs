namespace BriraLin.RAC.Core.DB.Rules
{
    /// <summary>
    /// 构件默认参数规则
    /// </summary>
    public class DefaultParamRule
    {
        #region Properties

        /// <summary>
        /// 规则ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 规则值，1表示按以下阀值分类计算，0表示按配置调整计算
        /// </summary>
        public byte RuleValue { get; set; }

        /// <summary>
        /// 阀值，单位为工程单位（m,m²,m³）
        /// </summary>
        public double Threshold { get; set; }

        /// <summary>
        /// 计算参数，大于阀值的乘以此参数
        /// </summary>
        public double Param { get; set; }

        /// <summary>
        /// 保留
        /// </summary>
        public bool IsValid { get; set; }
        #endregion
    }
}
