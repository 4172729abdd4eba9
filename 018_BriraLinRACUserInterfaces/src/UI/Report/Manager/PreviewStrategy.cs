using System.IO;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.Manager
{
    /// <summary>
    /// Where the report templates are read from: the add-in's folder, beside its assembly.
    /// </summary>
    public static class PreviewStrategy
    {
        /// <summary>
        /// The add-in's folder.
        /// </summary>
        public static string TemplateFolder
        {
            get { return Path.GetDirectoryName(typeof(PreviewStrategy).Assembly.Location); }
        }

        /// <summary>
        /// A report loaded from the template of this name (a path under the add-in's folder, or a
        /// full path); null when there is no such template.
        /// </summary>
        public static StiReport GenerateReportWithTemp(string templateName)
        {
            if (string.IsNullOrEmpty(templateName)) return null;
            var path = Path.Combine(TemplateFolder, templateName.Replace('\\', Path.DirectorySeparatorChar));
            if (!File.Exists(path)) return null;
            var report = new StiReport();
            report.Load(path);
            return report;
        }
    }
}
