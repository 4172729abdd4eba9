using System.Collections.Generic;
using System.ComponentModel;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider
{
    /// <summary>
    /// The members the providers call on their base beside those of BaseReportProvider.cs: the
    /// counting mode of the report and the loading of a template with its data sources.
    /// </summary>
    public abstract partial class BaseReportProvider
    {
        /// <summary>
        /// The quantities the report counts: a report the category config gives to a method
        /// database (bill or quota, QdOwned/DeOwned) counts the quantities of the components'
        /// methods (清单工程量); the shared reports count the components' calculated quantities
        /// (实物工程量).
        /// </summary>
        protected DocModelMode DocModelStateMode
        {
            get
            {
                var info = ReportCategoryManager == null ? null : ReportCategoryManager.GetReport(ReportType);
                return info != null && info.Pattern != ReportPattern.Shared ? DocModelMode.清单工程量 : DocModelMode.实物工程量;
            }
        }

        /// <summary>
        /// Loads the template (a path under the add-in's folder), with the title and project name
        /// variables, names the report, and registers each public property of each data object
        /// as a data source of the property's name: the names the template reads. Null when the
        /// template is missing.
        /// </summary>
        protected StiReport SetReport(string templatePath, string reportName, IList<object> dataObjects)
        {
            var report = GenerateReport(null, templatePath);
            if (report == null) return null;
            report.ReportName = reportName;
            foreach (var data in dataObjects)
            {
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(data))
                {
                    report.RegData(property.Name, property.GetValue(data));
                }
            }
            return report;
        }
    }
}
