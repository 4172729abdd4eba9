using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.ComponentManager;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    public partial class RealWorkProvider
    {
        [Import]
        private IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// The real quantities (实物工程量) of all the current model's components by layer and
        /// component class: the template's RealWork data source (RealWorkRow); null without the
        /// template (the flag asks nothing more here).
        /// </summary>
        public override StiReport GenerateReport(IDbOperator dbOperator, bool isSetData)
        {
            var report = GenerateReport(dbOperator, @"ReportProvider\Gcl\RealWorkDetail\" + TemplateName);
            if (report == null) return null;
            report.RegData("RealWork", RealWorkData.Of(RevitModelManager.CurrentModel, ComponentGroupManager, instance => true));
            return report;
        }
    }
}
