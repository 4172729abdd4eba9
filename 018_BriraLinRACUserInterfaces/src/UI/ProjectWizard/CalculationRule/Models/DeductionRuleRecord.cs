namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A deduction rule item applied to a component (model record).
    /// </summary>
    public class DeductionRuleRecord
    {
        public int TekId { get; set; }

        public int DedItemId { get; set; }

        public int DedId { get; set; }

        /// <summary>Where the expression comes from, the component name it applies to and whether it is shown as an expression.</summary>
        public string ExpString { get; set; }

        public string Describe { get; set; }

        public bool DisplayAsExp { get; set; }
    }
}
