/*
 * Declares the report-form file service, which holds no members.
 */
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.IO;

namespace BriraLin.RAC.IOServices.ProjectService.ReportFormFileService
{
    public class ReportFormFileService : IReportFormFileService
    {
    }
}
