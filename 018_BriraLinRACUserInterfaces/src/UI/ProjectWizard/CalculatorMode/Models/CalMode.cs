namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models
{
    /// <summary>
    /// How the project's quantities are calculated: for quota (定额) or for bill (清单) items.
    /// </summary>
    public enum CalMode
    {
        DeMode,
        QdMode
    }
}
