namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A model's data as another product's model store keeps it: its output tree.
    /// </summary>
    public class RevitModelData
    {
        public ModelDataNode Outputs { get; set; }
    }
}
