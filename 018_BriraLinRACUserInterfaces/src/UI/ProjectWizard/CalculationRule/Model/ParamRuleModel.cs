namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Model
{
    /// <summary>
    /// A row of the parameter rule grid.
    /// </summary>
    public class ParamRuleModel
    {
    }
}
