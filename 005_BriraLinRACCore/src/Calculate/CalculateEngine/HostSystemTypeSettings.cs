namespace BriraLin.RAC.Core.Calculate.CalculateEngine
{
    /// <summary>
    /// The hosts the calculation can run in.
    /// </summary>
    public enum ModuleType
    {
        REVIT,
    }

    /// <summary>
    /// Which host the calculation runs in; the add-in runs in Revit.
    /// </summary>
    public class HostSystemTypeSettings
    {
        public HostSystemTypeSettings()
        {
            HostType = ModuleType.REVIT;
        }

        public ModuleType HostType { get; set; }
    }
}
