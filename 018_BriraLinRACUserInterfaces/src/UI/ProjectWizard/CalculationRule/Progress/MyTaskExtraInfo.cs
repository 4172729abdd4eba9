namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Progress
{
    /// <summary>
    /// A job with the name its progress is shown under.
    /// </summary>
    public class MyTaskExtraInfo
    {
        public MyTaskExtraInfo(string name, IProgressTask task)
        {
            Name = name;
            Task = task;
        }

        public string Name { get; private set; }

        public IProgressTask Task { get; private set; }
    }
}
