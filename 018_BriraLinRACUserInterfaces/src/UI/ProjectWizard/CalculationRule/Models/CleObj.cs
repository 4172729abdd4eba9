namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A layer of the output grid's rows: its row number and name.
    /// </summary>
    public class CleObj
    {
        public int LayerNum { get; set; }
        public string Name { get; set; }
    }
}
