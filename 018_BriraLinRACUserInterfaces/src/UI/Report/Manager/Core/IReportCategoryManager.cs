/*
 * Report catalogue contract. It lists categories by mode or by a project flag, looks up report
 * info by type, and renders a Stimulsoft report for project or non-project use.
 */
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.XmlDatas;
using Stimulsoft.Report;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core
{
  public interface IReportCategoryManager
  {
    IList<Category> GetCategories(Mode mode);
    IList<Category> GetCategories(bool isProject);
    ReportInfo GetReport(ReportType reportType);
    void RenderReport(StiReport stiReport, bool isProject);
  }
}
