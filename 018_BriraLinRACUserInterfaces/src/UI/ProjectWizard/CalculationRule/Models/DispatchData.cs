using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A saved output of the output screen: its component type, code, whether it is output, its
    /// measure unit and its calculation rules (the output's and the converted one's).
    /// </summary>
    public class DispatchData
    {
        public ComponentType ComponentType { get; set; }
        public string Code { get; set; }
        public bool Used { get; set; }
        public string Backup { get; set; }
        public MeasureUnit MeasureUnit { get; set; }
        public string ProjOutputCalcRule { get; set; }
        public string DefaultRule { get; set; }
        public string ConvertedProjOutputCode { get; set; }
        public string ConvertedProjOutputCalcRule { get; set; }
    }
}
