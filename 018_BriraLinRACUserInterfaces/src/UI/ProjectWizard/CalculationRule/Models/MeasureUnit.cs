using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// The quantity an output measures: its name, short code, sub-items and the expression of its
    /// hidden value.
    /// </summary>
    public class MeasureUnit
    {
        public string Name { get; set; }
        public string AbbreviationCode { get; set; }
        public IList<string> SubList { get; set; }
        public string HideValRelExp { get; set; }
        public double HideValue { get; set; }
    }
}
