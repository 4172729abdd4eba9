/*
 * Builds the data for the WI_TongMuBanHanLiang report. It loads every real-work row through
 * EntityHelper and narrows the rows using the selections held in ReportResourcePath: output data
 * type, models, categories, plan year and, for real data, the Total period. It then registers the
 * list that remains as a named data source on a new StiReport.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.Framework.Database;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.BLL;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Indicator.WorkIndicator
{
    /// <summary>
    /// NonShared makes the MEF container create a new provider instance for each import instead of
    /// reusing one.
    /// </summary>
    [ReportExport(typeof(IReportProvider), ReportType.WI_TongMuBanHanLiang)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TongMuBanHanLiangProvider:BaseIndicatorProvider
    {
        public override ReportType ReportType
        {
            get { return ReportType.WI_TongMuBanHanLiang; }
        }
        public override StiReport GenerateReport(IDbOperator dbOperator, bool hasFloorAnalysis)
        {
            var modelCollection = EntityHelper.LoadRealWorkEntities(dbOperator);
            // Only UnReal and Real narrow by combination item; any other OutDataType keeps rows of
            // every combination item.
            if (ReportResourcePath.OutDataType == OutDataType.UnReal)
            {
                modelCollection.realWorkList = modelCollection.realWorkList.FindAll(real => real.combinationItem_ID == (int)MaterialQuantitiesEnum.unrealMaterialQuantities);
            }
            else if(ReportResourcePath.OutDataType == OutDataType.Real)
            {
                modelCollection.realWorkList = modelCollection.realWorkList.FindAll(real => real.combinationItem_ID == (int)MaterialQuantitiesEnum.realMaterialQuantities);
            }
            // Category IDs and work years become strings through + "" so they can be compared
            // against the string selections held in ReportResourcePath.
            modelCollection.realWorkList = modelCollection.realWorkList.FindAll(realWork => ReportResourcePath.SelectedModelOID.Contains(realWork.model_OID) 
                    && ReportResourcePath.SelectedRealWorkCategories.Contains(realWork.realWorkCategory_ID + "")
                    && StringComparerHelper.EqualsIgnoreNullOrEmpty(realWork.WorkYear + "", ReportResourcePath.YearPlan));
            // Real output keeps only rows whose WorkPeriod matches Total; UnReal output keeps rows
            // of every period.
            if (ReportResourcePath.OutDataType == OutDataType.Real)
            {
                modelCollection.realWorkList = modelCollection.realWorkList.FindAll(realWork => StringComparerHelper.EqualsIgnoreNullOrEmpty(realWork.WorkPeriod, WorkPeriodEnum.Total.ToString()));
            }
            // The data is attached by name to a fresh StiReport; no template is loaded here.
            var rep = new StiReport();
            rep.RegData("TongMuBanHanLiang_DataSource", modelCollection.realWorkList);
            return rep;
        }
    }
}
