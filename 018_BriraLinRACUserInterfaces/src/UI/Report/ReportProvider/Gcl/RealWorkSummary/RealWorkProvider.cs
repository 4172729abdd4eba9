/*
 * Builds the data for the RS_RealWork report. It fetches all material records for the period from
 * an OutOfServiceClient and sums the car quantity of the records whose Type matches the vehicle
 * material type. It then stores that total and both period bounds as JSON strings in ctx.Data.
 * GenerateReport reads the inherited from, to and ctx fields.
 */
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Utils;
using BriraLin.Services;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkSummary
{
    /// <summary>
    /// The export attribute registers this provider under ReportType.RS_RealWork, the same value
    /// the ReportType property returns; NonShared gives each import its own instance.
    /// </summary>
    [Factory.ReportExport(typeof(IReportProvider), ReportType.RS_RealWork)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class RealWorkProvider : BaseReportProvider
    {
        /// <summary>
        /// Класс типа отчёта
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.RS_RealWork; }
        }

        /// <summary>
        /// Генерация данных
        /// </summary>
        /// <returns></returns>
        public override Stimulsoft.Report.StiReport GenerateReport(IDbOperator dbOperator, bool showEmptyrecords)
        {
            OutOfServiceClient serviceClient = new OutOfServiceClient();
            // Only the date parts of from and to are passed, so any time of day is dropped.
            var realWorks = serviceClient.GetAllMaterials(from.Date, to.Date);

            //car
            var cars =
                realWorks.Where(t => t.Type == MaterialType.车辆台班.ToString())
                    .Sum(t => t.CarQuantity ?? 0);
            // A null CarQuantity counts as 0, so quantities 2, null and 3 give 5, and no matching
            // records give 0.
            ctx.Data["Cars"] = Json.JsonConvertHelper.SerializeObject(cars);

            // The "D" format gives the current culture's long date pattern, which is then
            // serialized as a JSON string.
            ctx.Data["From"] = Json.JsonConvertHelper.SerializeObject(from.ToString("D"));
            ctx.Data["To"] = Json.JsonConvertHelper.SerializeObject(to.ToString("D"));

            return null;
        }
    }
}
