/*
 * Builds a per-category quantity report from rule data. Report parameter items are read from the
 * rule database. Each item's category is resolved to an integer id in the active Revit document,
 * the entity data stored under that id is queried, and the rule manager turns it into report rows.
 * The collected list goes to a report window and then back to the rule manager. Every query goes
 * through a fresh _iDbOperator.Create(DbCategory.RevitRule) call on the operator built in the
 * constructor.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Windows;
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Controls;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.RuleCommon;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Modeling.Core.Data;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Model;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// 工程量计算DataService
    /// </summary>
    [Export(typeof(IOutputExportService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OutputExportService : IOutputExportService
    {

        /// <summary>
        /// 工程量生成Manager
        /// </summary>
        private IProjOutputRuleManager _projOutputRuleManager;
        /// <summary>
        /// IDbOperator
        /// </summary>
        private IDbOperator _iDbOperator;
        /// <summary>
        /// 构造函数
        /// </summary>
        [ImportingConstructor]
        public OutputExportService(IRevitModelManager revitModelManager)
        {
            // The manager wraps the injected Revit model manager. Because the part is NonShared,
            // each import gets its own service and therefore its own manager and database
            // operator.
            _projOutputRuleManager = new ProjOutputRuleManager(revitModelManager);
            _iDbOperator = DatabaseHelper.Construct();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "impl object should be disposed")]
        /// <summary>
        /// 工程量统计表生成函数
        /// </summary>
        public void OutputExport(string filePath)
        {
            // Passes true, so the report path in the handler runs on every call.
            OutputExportHandler(true);
        }
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "impl object should be disposed")]
        /// <summary>
        /// 处理函数
        /// </summary>
        /// <param name="isValid">是否合法</param>
        private void OutputExportHandler(bool isValid)
        {
            // When isValid is false, nothing is queried, shown or created.
            if (isValid)
            {

                IList<ReportParamItem> reportItemList = _iDbOperator.Create(DbCategory.RevitRule).Query<ReportParamItem>(RevitRuleStatements.GetReportParamItem);
                IList<ReportData> reportDataList = new List<ReportData>();
                foreach (ReportParamItem paramItem in reportItemList)
                {
                    // This needs an open active document. The resulting integer id is the key for
                    // the entity query below.
                    int categoryId = Category.GetCategory(RuleCommonData.RevitController.RevitApp.ActiveUIDocument.Document, paramItem.Category).Id.IntegerValue;


                    // The query receives "T" and the category id as its arguments, in that order.
                    IList<EntityRevitData> parameterEntityDataList = _iDbOperator.Create(DbCategory.RevitRule).Query<EntityRevitData>(RevitRuleStatements.GetEntityRevitDatas, "T", categoryId);
                    ReportData reportData = new ReportData();
                    reportData.CategoryName = paramItem.CategoryName;
                    reportData.ReportDetail = _projOutputRuleManager.GetCategoryReportData(parameterEntityDataList, paramItem);
                    // One ReportData is added per report item, in query order. An empty item list
                    // therefore yields an empty report list that is still shown and passed on.
                    reportDataList.Add(reportData);
                }

                // The window receives the list first; the same list instance then goes to
                // CreateCategoryReportData.
                new StimulReportWindow(reportDataList).ShowWind();
                _projOutputRuleManager.CreateCategoryReportData(reportDataList);
         
            }
        }
    }
}
