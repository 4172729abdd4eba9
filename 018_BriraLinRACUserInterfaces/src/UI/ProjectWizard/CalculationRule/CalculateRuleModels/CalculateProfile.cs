namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.CalculateRuleModels
{
    /// <summary>
    /// What a rule's quantities are taken for: this product takes them for the building's components.
    /// </summary>
    public enum CalculateProfile
    {
        Building
    }
}
