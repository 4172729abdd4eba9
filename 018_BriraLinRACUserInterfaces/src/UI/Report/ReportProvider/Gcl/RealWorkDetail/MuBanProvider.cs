/*
 * Builds the quantity-quota analysis report from the project's exported combination items.
 * GenerateReport filters those items, passes them to the base layout parser, and turns each layout
 * item into a row model with one detail per labour, material or machine entry. Each detail's
 * quantity is rescaled using database rows for that entry. The collection is then registered with
 * a template-based Stimulsoft report, together with title, project name and a year-month stamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Common;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;
using BriraLin.RAC.UserInterfaces.UI.Report.Model;

using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.UI.Report.Gcl.Common.Xwzl;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork;
using System.Windows.Controls;
using System.Data;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DB.Component.Types;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    /// <summary>
    /// With MEF's NonShared policy, each import gets a new provider instance, and the export
    /// attribute registers it under RD_MuBan.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), Enum.ReportType.RD_MuBan)]
    public class MuBanProvider : BaseReportProvider
    {
        /// <summary>
        ///     报表类型,方便扩展
        /// </summary>
        public override ReportType ReportType
        {
            get { return ReportType.RD_MuBan; }
        }

        /// <summary>
        ///     报表模板名
        /// </summary>
        public override string TemplateName
        {
            get { return "RDMuBan"; }
        }

        /// <summary>
        ///    报表题头
        /// </summary>
        public override string ReportTitle
        {
            get { return @"工程量定额"; }
        }

        /// <summary>
        /// 用户的导出文件，导出时选择的项目
        /// </summary>
        /// <param name="dbOperator"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public override StiReport GenerateReport(IDbOperator dbOperator, bool tag)
        {
            // Without a database operator no report is built, and callers receive null instead.
            if (dbOperator == null)
                return null;

            // 解析工作包内容
            RealWorkModelCollection modelCollection = new RealWorkModelCollection();
            // A null result from the query becomes an empty list, so an empty export still yields
            // a report with no rows.
            List<QuantitiesCombinationItem> combinationItems = dbOperator.GetExportQuantitiesCombinationItems(tag) ?? new List<QuantitiesCombinationItem>();
            // Items whose UnitashikiBgtItem has a null Id are dropped before layout parsing.
            combinationItems = combinationItems.Where(combinationItem => combinationItem.UnitashikiBgtItem.Id != null).ToList();
            List<LayoutParser.LayoutItem> lblItemList = base.ParseLayoutCombinationItems(combinationItems, "工程量清单综合单价分析表");
            foreach (LayoutParser.LayoutItem item in lblItemList)
            {
                RealWorkItemModel itemModel = new RealWorkItemModel();
                // The row number is the last element of IntroItem, so IntroItem must not be empty.
                itemModel.No = item.IntroItem[item.IntroItem.Length - 1];
                itemModel.Name = item.Name;
                itemModel.EngineerQuantity = item.EngineerQuantity;
                itemModel.Unit = item.Unit;
                itemModel.Price = item.TotalPrice;

                foreach (LayoutParser.LayoutDetail detailItem in item.Details)
                {
                    #region 查找每一个人材机
                    //人材机实际工程量
                    double value = item.EngineerQuantity;
                    string unquantumId = detailItem.HumanMatchinessBgtItem.Id;
                    IDataReader data = dbOperator.GetAnalysisQuantitiesDetails_unquantumId(unquantumId);
                    // Each returned row rescales the running value, and several rows compound. For
                    // example, 10 with reference 2 and instance amount 3 becomes 10 / 2 * 3 = 15.
                    while (data.Read())
                    {
                        Guid id;
                        int reference;
                        // Unparsable values leave reference as 0 and id as Guid.Empty, and a zero
                        // reference or zero amount leaves the value unchanged.
                        Int32.TryParse(data["Reference"].ToString(), out reference);
                        //人材机汇总工程量 == 人材机实例工程量 * 引用量
                        Guid.TryParse(data["Id"].ToString(), out id);
                        double totalQuantity = dbOperator.GetInstanceamountbyId(id);
                        if (reference != 0 && totalQuantity!=0)
                            value = value / reference * totalQuantity;
                    }
                    #endregion



                    // A detail whose journal item is not a QuantitiesCombinationItem is skipped
                    // after its quantity has already been computed.
                    QuantitiesCombinationItem model = detailItem.HumanMatchinessBgtItem.JournalItem.JournalItem as QuantitiesCombinationItem;
                    if (model == null)
                        continue;
                    itemModel.RealWorkDetails.Add(new RealWorkDetailModel
                    {
                        No = detailItem.ID,
                        Name = detailItem.Name,
                        EngineerQuantity = value,
                        Unit = detailItem.Unit,
                        ComponentType = model.Type,
                        UnitPrice = detailItem.UnitPriceTax,
                        Price = detailItem.TotalPrice
                    });
                }
                modelCollection.ModelCollection.Add(itemModel);
            }

            // 更新Xml报表
            var report = CreateReport(TemplateName + ".mrt");
            // The registered name must match the data source used in the RDMuBan template.
            report.RegData("RealWorkModelCollection", modelCollection);
            #region 提取工程信息
            var year = DateTime.Now.Year;
            // The month is zero-padded, so March becomes "03" and the stamp reads year, 年, 03, 月.
            var month = DateTime.Now.Month < 10 ? "0" + DateTime.Now.Month + "" : DateTime.Now.Month + "";
            var date = year + "年" + month + "月";
            report.Dictionary.Variables["TableTitle"].Value = "工程量清单综合单价分析表";
            // The project name is read from the same operator at generation time.
            report.Dictionary.Variables["ProjectName"].Value = dbOperator.GetProjectInfo().Name;
            report.Dictionary.Variables["ProjectDate"].Value = date;
            #endregion

            return report;
        }




    }
}
