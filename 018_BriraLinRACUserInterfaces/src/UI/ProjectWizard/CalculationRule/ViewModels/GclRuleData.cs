namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// A row of the quantity rule grid: the options that fix its rule column.
    /// </summary>
    public class GclRuleData
    {
        public bool JZRule { get; set; }

        public bool DAContain { get; set; }

        public bool ExportExistSection { get; set; }

        public bool ExportNonExistSection { get; set; }

        public bool ExportMajorFloorOnly { get; set; }

        public bool Slabdot { get; set; }

        public bool DisplaceDist { get; set; }
    }
}
