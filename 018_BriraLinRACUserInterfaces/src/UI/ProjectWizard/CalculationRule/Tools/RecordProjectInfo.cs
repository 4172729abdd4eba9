namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Tools
{
    /// <summary>
    /// What a project records of its calculation rules.
    /// </summary>
    public class RecordProjectInfo
    {
        public RecordProjectInfo()
        {
            RecordRule = new RecordRule();
        }

        public RecordRule RecordRule { get; private set; }
    }
}
