namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Utility
{
    /// <summary>
    /// The expressions an output row starts with.
    /// </summary>
    public static class ReverseEvaluateExpreesion
    {
        /// <summary>
        /// A new row's calculation and readable rule: none yet.
        /// </summary>
        public const string DefaultExpression = "";
    }
}
