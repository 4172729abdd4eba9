namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// Whether an output row is output.
    /// </summary>
    public enum OutPutState
    {
        Nothing,
        Output
    }
}
