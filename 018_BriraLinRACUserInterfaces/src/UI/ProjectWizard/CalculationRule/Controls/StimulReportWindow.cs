using System.Collections.Generic;
using System.Windows;
using BriraLin.RAC.Modeling.Core.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Viewer;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Controls
{
    /// <summary>
    /// The report window of the output categories: the report viewer over their report data (registered as
    /// the business object "ReportData").
    /// </summary>
    public class StimulReportWindow : Window
    {
        public StimulReportWindow(IList<ReportData> reportData)
        {
            var report = new StiReport();
            report.RegBusinessObject("ReportData", reportData);
            report.Render(false);
            Content = new StiWpfViewerControl { Report = report };
        }

        public void ShowWind()
        {
            ShowDialog();
        }
    }
}
