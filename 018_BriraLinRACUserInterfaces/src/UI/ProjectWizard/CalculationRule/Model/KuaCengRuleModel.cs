namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Model
{
    /// <summary>
    /// A row of the cross-storey (跨层) rule grid.
    /// </summary>
    public class KuaCengRuleModel
    {
    }
}
