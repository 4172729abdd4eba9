using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core;
using BriraLin.RAC.UserInterfaces.UI.Report.XmlDatas;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Manager
{
    /// <summary>
    /// The reports the report window lists, by category, as the report config beside the add-in
    /// (ReportCategory.xml) gives them.
    /// </summary>
    [Export(typeof(IReportCategoryManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ReportCategoryManager : IReportCategoryManager
    {
        public const string ConfigFileName = "ReportCategory.xml";

        private ReportCategoryConfig config;

        private ReportCategoryConfig Config
        {
            get { return config ?? (config = Load(Path.Combine(PreviewStrategy.TemplateFolder, ConfigFileName))); }
        }

        /// <summary>
        /// Reads the config; each report's Directory is the path of its categories' names. No file
        /// gives no categories.
        /// </summary>
        public static ReportCategoryConfig Load(string path)
        {
            var result = new ReportCategoryConfig();
            if (File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    result = (ReportCategoryConfig)new XmlSerializer(typeof(ReportCategoryConfig)).Deserialize(stream);
                }
            }
            result.Categories = result.Categories ?? new List<Category>();
            foreach (var category in result.Categories)
            {
                SetDirectory(category, category.Name);
            }
            return result;
        }

        private static void SetDirectory(Category category, string directory)
        {
            category.Children = category.Children ?? new List<Category>();
            category.Reports = category.Reports ?? new List<ReportInfo>();
            foreach (var report in category.Reports)
            {
                report.Directory = directory;
            }
            foreach (var child in category.Children)
            {
                SetDirectory(child, directory + "/" + child.Name);
            }
        }

        /// <summary>
        /// The categories with the shared reports and those of the mode's method database (bill
        /// or quota); categories left with no report are left out.
        /// </summary>
        public IList<Category> GetCategories(Mode mode)
        {
            var owned = mode == Mode.Qd ? ReportPattern.QdOwned : ReportPattern.DeOwned;
            return Filter(Config.Categories, report => report.Pattern == ReportPattern.Shared || report.Pattern == owned);
        }

        /// <summary>
        /// All the project's reports (isProject), or the shared ones alone.
        /// </summary>
        public IList<Category> GetCategories(bool isProject)
        {
            return Filter(Config.Categories, report => isProject || report.Pattern == ReportPattern.Shared);
        }

        private static IList<Category> Filter(IEnumerable<Category> categories, System.Func<ReportInfo, bool> keep)
        {
            var result = new List<Category>();
            foreach (var category in categories)
            {
                var copy = new Category
                {
                    Name = category.Name,
                    Reports = category.Reports.Where(keep).ToList(),
                    Children = Filter(category.Children, keep).ToList()
                };
                if (copy.Reports.Count > 0 || copy.Children.Count > 0)
                {
                    result.Add(copy);
                }
            }
            return result;
        }

        /// <summary>
        /// The config's entry of the report of this type; null when the config lists none.
        /// </summary>
        public ReportInfo GetReport(ReportType reportType)
        {
            return AllReports(Config.Categories).FirstOrDefault(report => report.Type == reportType);
        }

        private static IEnumerable<ReportInfo> AllReports(IEnumerable<Category> categories)
        {
            return categories.SelectMany(category => category.Reports.Concat(AllReports(category.Children)));
        }

        /// <summary>
        /// Renders the report's pages (the flag is the one its categories were picked with).
        /// </summary>
        public void RenderReport(StiReport stiReport, bool isProject)
        {
            stiReport.Render();
        }
    }
}
