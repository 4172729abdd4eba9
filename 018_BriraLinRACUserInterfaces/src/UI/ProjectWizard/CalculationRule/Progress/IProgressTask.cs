namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Progress
{
    /// <summary>
    /// A job run while its progress is shown: true when it was done.
    /// </summary>
    public interface IProgressTask
    {
        bool Run(object[] args);
    }
}
