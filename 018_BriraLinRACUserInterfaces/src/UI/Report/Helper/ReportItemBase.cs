namespace BriraLin.RAC.UserInterfaces.UI.Report.Helper
{
    /// <summary>
    /// Base of the entries a report lists (chapters, component types).
    /// </summary>
    abstract class ReportItemBase
    {
    }
}
