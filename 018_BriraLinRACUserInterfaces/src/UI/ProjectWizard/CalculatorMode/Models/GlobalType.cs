using BriraLin.RAC.Core.Enums;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models
{
    /// <summary>
    /// The kind of the calculation the wizard sets up.
    /// </summary>
    public class GlobalType
    {
        public GlobalSpeType SpeType { get; set; }
    }
}
