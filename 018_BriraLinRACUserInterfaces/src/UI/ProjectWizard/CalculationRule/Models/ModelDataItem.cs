namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// An item of a model data tree (an output quantity): its id and shown name.
    /// </summary>
    public class ModelDataItem
    {
        public int Id { get; set; }

        public string DisplayName { get; set; }
    }
}
