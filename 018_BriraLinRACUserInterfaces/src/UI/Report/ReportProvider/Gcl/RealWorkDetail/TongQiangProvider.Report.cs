using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;
using Stimulsoft.Report;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    public partial class TongQiangProvider
    {
        [Import]
        private IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// The calculated quantities of the current model's walls (墙) by layer: the template's
        /// RealWork data source (RealWorkRow); null without the template.
        /// </summary>
        public override StiReport GenerateReport(IDbOperator dbOperator, bool isSetData)
        {
            var report = GenerateReport(dbOperator, @"ReportProvider\Gcl\RealWorkDetail\" + TemplateName);
            if (report == null) return null;
            report.RegData("RealWork", RealWorkData.Of(RevitModelManager.CurrentModel, ComponentGroupManager, instance => instance.ComponentType == ComponentType.Qiang));
            return report;
        }
    }
}
