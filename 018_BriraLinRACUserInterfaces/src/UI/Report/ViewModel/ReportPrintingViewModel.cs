using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core;
using BriraLin.RAC.UserInterfaces.UI.Report.XmlDatas;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ViewModel
{
    /// <summary>
    /// The report window's model: the tree of the project's reports by category (TreeList), and
    /// the report of the selected node (ReportViewer), made by its provider the first time the
    /// node is chosen.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ReportPrintingViewModel : NotificationObject
    {
        private readonly IReportCategoryManager reportCategoryManager;
        private readonly IReportFactory reportFactory;
        private StiReport currentReport;
        private bool isPreviewing;

        [ImportingConstructor]
        public ReportPrintingViewModel(IReportCategoryManager reportCategoryManager, IReportFactory reportFactory)
        {
            this.reportCategoryManager = reportCategoryManager;
            this.reportFactory = reportFactory;
            ReportNodes = new ObservableCollection<ReportTreeNodeData>(
                reportCategoryManager.GetCategories(true).Select(category => CreateCategoryNode(category, 0)));
            SelectReportCommand = new DelegateCommand(SelectReport);
        }

        /// <summary>
        /// The categories at the tree's top; their reports and sub-categories are their Childs.
        /// </summary>
        public ObservableCollection<ReportTreeNodeData> ReportNodes { get; private set; }

        /// <summary>
        /// Shows the report of the selected node.
        /// </summary>
        public DelegateCommand SelectReportCommand { get; private set; }

        /// <summary>
        /// The report the viewer shows.
        /// </summary>
        public StiReport CurrentReport
        {
            get { return currentReport; }
            private set
            {
                currentReport = value;
                RaisePropertyChanged(() => CurrentReport);
            }
        }

        /// <summary>
        /// True from a report's choice until the viewer has shown it.
        /// </summary>
        public bool IsPreviewing
        {
            get { return isPreviewing; }
            private set
            {
                isPreviewing = value;
                RaisePropertyChanged(() => IsPreviewing);
            }
        }

        private static ReportTreeNodeData CreateCategoryNode(Category category, int level)
        {
            var node = new ReportTreeNodeData { Name = category.Name, Level = level, IsExpanded = true };
            foreach (var child in category.Children)
            {
                node.AddChild(CreateCategoryNode(child, level + 1));
            }
            int number = 1;
            foreach (var report in category.Reports)
            {
                node.AddChild(new ReportTreeNodeData
                {
                    Name = string.IsNullOrEmpty(report.Title) ? report.Name : report.Title,
                    Number = (number++).ToString(),
                    IsReport = true,
                    Data = report
                });
            }
            return node;
        }

        private static IEnumerable<ReportTreeNodeData> Walk(IEnumerable<ReportTreeNodeData> nodes)
        {
            foreach (var node in nodes)
            {
                yield return node;
                foreach (var child in Walk(node.Childs.OfType<ReportTreeNodeData>()))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// The selected report node's report, made through the provider of its type and rendered
        /// on its first choice; nothing happens when the selection is a category.
        /// </summary>
        private void SelectReport()
        {
            var node = Walk(ReportNodes).FirstOrDefault(n => n.IsSelected && n.IsReport);
            if (node == null) return;
            if (node.Report == null)
            {
                var info = (ReportInfo)node.Data;
                try
                {
                    // The providers read the model in memory, not a database; their flag (cancel, design
                    // time, landscape ...) is false for the plain printed report.
                    var report = reportFactory.GetProduct(info.Type).GenerateReport(null, false);
                    if (report == null)
                    {
                        MessageWindow.ShowMessage(string.Format("报表“{0}”的模板不存在。", node.Name));
                        return;
                    }
                    reportCategoryManager.RenderReport(report, true);
                    node.Report = report;
                }
                catch (Exception ex)
                {
                    MessageWindow.ShowMessage(string.Format("报表“{0}”生成失败：{1}", node.Name, ex.Message));
                    return;
                }
            }
            IsPreviewing = true;
            CurrentReport = node.Report;
        }

        /// <summary>
        /// The viewer has shown the report.
        /// </summary>
        public void PreviewFinish()
        {
            IsPreviewing = false;
        }
    }
}
