/*
 * Prepares the data for the WI_Tong report. It runs the same load and filter steps as
 * TongMuBanHanLiangProvider over the real-work rows: data type, selected models, categories, plan
 * year and, for real data, the Total period. It then hands the rows to EntityPartition with a key
 * taken from ReportResourcePath. The partition result, not the flat list, is registered as the
 * report's data source.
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
    [ReportExport(typeof(IReportProvider), ReportType.WI_Tong)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TongProvider:BaseIndicatorProvider
    {
        public override ReportType ReportType
        {
            get { return ReportType.WI_Tong; }
        }
        public override StiReport GenerateReport(IDbOperator dbOperator, bool hasFloorAnalysis)
        {
            var modelCollection = EntityHelper.LoadRealWorkEntities(dbOperator);
            // Unlike TongMuBanHanLiangProvider, every OutDataType other than UnReal falls to the
            // real-quantity filter, so the rows are always narrowed to a single combination item.
            if (ReportResourcePath.OutDataType == OutDataType.UnReal)
            {
                modelCollection.realWorkList = modelCollection.realWorkList.FindAll(real => real.combinationItem_ID == (int)MaterialQuantitiesEnum.unrealMaterialQuantities);
            }
            else
            {
                modelCollection.realWorkList = modelCollection.realWorkList.FindAll(real => real.combinationItem_ID == (int)MaterialQuantitiesEnum.realMaterialQuantities);
            }
            // Category IDs and work years are turned into strings with + "" because the selections
            // they are checked against are strings.
            modelCollection.realWorkList = modelCollection.realWorkList.FindAll(realWork => ReportResourcePath.SelectedModelOID.Contains(realWork.model_OID)
                    && ReportResourcePath.SelectedRealWorkCategories.Contains(realWork.realWorkCategory_ID + "")
                    && StringComparerHelper.EqualsIgnoreNullOrEmpty(realWork.WorkYear + "", ReportResourcePath.YearPlan));
            // Only real output is cut down to the Total period rows.
            if (ReportResourcePath.OutDataType == OutDataType.Real)
            {
                modelCollection.realWorkList = modelCollection.realWorkList.FindAll(realWork => StringComparerHelper.EqualsIgnoreNullOrEmpty(realWork.WorkPeriod, WorkPeriodEnum.Total.ToString()));
            }
            // Because the first filter left a single combination item, every row gets the same key
            // in one run: MainStructureCode when the output is UnReal, and
            // InitialCostDirectoryCode2 otherwise.
            var dicRealWork = modelCollection.EntityPartition(realWork =>
                {
                    if (realWork.combinationItem_ID == (int)MaterialQuantitiesEnum.unrealMaterialQuantities)
                    {
                        return ReportResourcePath.MainStructureCode;
                    }
                    else
                    {
                        return ReportResourcePath.InitialCostDirectoryCode2;
                    }
                });
            var rep = new StiReport();
            // The partition result is registered under this name in place of the filtered list.
            rep.RegData("TongProvider_DataSource", dicRealWork);
            return rep;
        }
    }
}
