using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.DB.ReportForm;
using BriraLin.RAC.Core.Core.ParamController;

namespace BriraLin.RAC.IOServices.ProjectService.ReportFormFileService
{
    /// <summary>
    /// Carries no members and no Export attribute, so this type is not exposed for composition.
    /// </summary>
    public class ReportFormFileService : IReportFormFileService
    {
    }
}
