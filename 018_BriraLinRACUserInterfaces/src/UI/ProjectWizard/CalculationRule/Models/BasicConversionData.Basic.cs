using BriraLin.RAC.UserInterfaces.Common.Enums;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A basic conversion row: where its field comes from, its scope, its formula and the formula's
    /// result as shown, and whether it is the row being converted.
    /// </summary>
    public partial class BasicConversionData
    {
        public FieldSource FieldSource { get; set; }

        public int IfBIMOrEveryOperation { get; set; }

        public string BasicFormula { get; set; }

        public string BasicInOutput { get; set; }

        public bool IsCurConvert { get; set; }

        /// <summary>The specification and calculation rule values the conversion gives its output row.</summary>
        public string SpecificationValue { get; set; }

        public string CalculationRule { get; set; }
    }
}
