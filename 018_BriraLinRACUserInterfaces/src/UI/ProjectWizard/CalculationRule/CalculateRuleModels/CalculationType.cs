namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.CalculateRuleModels
{
    /// <summary>
    /// How a rule's quantities are calculated: this product calculates over the Revit (BIM) model's
    /// elements.
    /// </summary>
    public enum CalculationType
    {
        BIM
    }
}
