namespace BriraLin.RAC.Core.Core.IO
{
    /// <summary>
    /// The report-form file service; 026's ReportFormFileService implements it. Nothing calls a
    /// member of it yet.
    /// </summary>
    public interface IReportFormFileService
    {
    }
}
