namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>The names of the values the NVK* wall deductions read and write on components.</summary>
    public static class CalculateConstant
    {
        public const string DeductionAmount = "DeductionAmount";
        public const string DeductionInAmount = "DeductionInAmount";
        public const string DeductionInAmountDual = "DeductionInAmountDual";
        public const string DeductionInArea = "DeductionInArea";
        public const string DeductionInValue = "DeductionInValue";
        public const string DeductionCalAmount = "DeductionCalAmount";
        public const string CalResult = "CalResult";
        public const string CorrelationQuotaName = "CorrelationQuotaName";
    }

    /// <summary>Whose quantity a calculation rule deducts from: the component itself or its host.</summary>
    public enum QuotaRuleDeductionType
    {
        Self = 0,
        Host = 1
    }
}
