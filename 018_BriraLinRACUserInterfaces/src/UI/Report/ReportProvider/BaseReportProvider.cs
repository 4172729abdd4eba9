/*
 * Supplies the shared setup for report providers. It picks a Stimulsoft template file from the
 * report type and the document's model mode, loads it, and fills in the title and project-name
 * variables. It also manages a temporary database table for each user. Imported services give
 * access to the current Revit model, the report categories and the optional summaries. Derived
 * types supply ReportType and the public GenerateReport. The protected helpers all read TableName,
 * so DropTable and GetInsertSql always act on the same table.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common.Converters;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Helper;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager.Core;
using BriraLin.RAC.UserInterfaces.UI.Report.XmlDatas;
using BriraLin.Framework.Database;
using Stimulsoft.Report;
using BriraLin.RAC.UserInterfaces.UI.Report.Manager;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.GclOutService;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Utils;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider
{
    public abstract partial class BaseReportProvider : IReportProvider
    {
        /// <summary>
        /// Names of the report variables that the protected GenerateReport fills after the template
        /// is loaded.
        /// </summary>
        protected const string ReportTitleVariable = "ReportTitle";
        protected const string ProjectNameVariable = "ProjectName";
        protected const string TongGroupSign = "混凝土工程量";
        protected const string MuBanGroupSign = "模板工程量";

        protected const string LengthUnit = "m";
        protected const string AreaUnit = "m2";
        protected const string VolumnUnit = "m3";

        #region IReportProvider Implements

        public abstract ReportType ReportType { get; }

        /// <summary>
        /// A plain Import is required, so composition fails when no IRevitModelManager export
        /// exists.
        /// </summary>
        [Import] protected IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// With AllowDefault, this stays null when nothing is exported, so callers must check it
        /// before use.
        /// </summary>
        [Import(AllowDefault = true)] public IOrderHelper OrderHelper { get; set; }

        /// <summary>
        /// Each read builds a new converter instance.
        /// </summary>
        public UnitDisplayConverter UnitDisplayConverter => new UnitDisplayConverter(new AreaUnitShowConverter(), new VolumeUnitShowConverter());

        protected bool IsQd => DocModelStateMode == DocModelMode.实物工程量;

        protected bool IsQdMode => DocModelStateMode == DocModelMode.清单工程量;


        /// <summary>
        /// In both quantity modes this returns the current model's output rule manager; for any
        /// other mode it returns null.
        /// </summary>
        protected IProjOutputRuleManager OutputRuleManager
        {
            get
            {
                if (DocModelStateMode == DocModelMode.实物工程量)
                    return RevitModelManager.CurrentModel.ProjOutputRuleMgr;
                if (DocModelStateMode ==DocModelMode.清单工程量)
                    return RevitModelManager.CurrentModel.ProjOutputRuleMgr;
                return null;
            }
        }

        [Import(AllowDefault = true)] protected IMethodItemSummary MethodItemSummary { get; set; }

        [Import(AllowDefault = true)] protected IRealWorkSummary RealWorkSummary { get; set; }
        
        [Import] protected IReportCategoryManager ReportCategoryManager { get; set; }

        /// <summary>
        /// Keeps only the last path segment, e.g. a project path without extension ending in \Tower
        /// gives Tower.
        /// </summary>
        protected string ProjectName => System.IO.Path.GetFileName(RevitModelManager.CurrentModel.GetProjectFilePathWithoutExtension());

        private bool _mShowProgress;

        public bool ShowProgress
        {
            get { return _mShowProgress; }
            set { _mShowProgress = value; }
        }

        #endregion

        public ReportInfo ReportInfo { get; }
        /// <summary>
        /// 报表模板名称
        /// </summary>
        public virtual string TemplateName
        {
            get
            {
                // For example, a report type named 实物X gives 清单X.mrt in 清单工程量 mode and 实物X.mrt in
                // any other mode.
                string newTemplateName = ReportType.ToString();
                if (DocModelStateMode == DocModelMode.清单工程量)
                {
                    newTemplateName = newTemplateName.Replace("实物", "清单");
                }
                return $"{newTemplateName}.mrt";
            }
        }

        public string TemplatePath
        {
            get
            {
                // The path is built from the process's current directory, so changing the working
                // directory changes where templates are looked for.
                var path = string.Format(@"{0}\Resources\PrintTemp\{1}", Environment.CurrentDirectory,
                    TemplateName);
                return path;
            }
        }

        /// <summary>
        /// 报表标题名称
        /// </summary>
        public virtual string ReportTitle => ReportType.EnumToString();
        
        /// <summary>
        /// The user name suffix gives each user a separate temporary table, e.g. report type R and
        /// user u7 give "R_u7".
        /// </summary>
        public string TableName => string.Format("{0}_{1}", ReportType.ToString(), Environment.UserName);

        /// <summary>
        /// 生成报表具体方法
        /// </summary>
        /// <param name="dbOperator"></param>
        /// <param name="templateName"></param>
        /// <returns></returns>
        protected virtual StiReport GenerateReport(IDbOperator dbOperator,string templateName)
        {
            StiReport stiReport = PreviewStrategy.GenerateReportWithTemp(templateName);
            // When no report could be built from the template, null is returned at once and no
            // variables are set.
            if (stiReport == null) return stiReport;
            // The --清单工程量 suffix is added only when IsQd is true, which is the 实物工程量 mode.
            if(!this.IsQd)
                stiReport.AddVar(ReportTitleVariable, ReportTitle);
            else
                stiReport.AddVar(ReportTitleVariable, ReportTitle+"--清单工程量");
            stiReport.AddVar(ProjectNameVariable, ProjectName);

            return stiReport;
        }

        public abstract StiReport GenerateReport(IDbOperator dbOperator,bool refreshDataOnly);


        /// <summary>
        /// 删除临时数据库表格
        /// </summary>
        /// <param name="dbOperator"></param>
        protected void DropTable(IDbOperator dbOperator)
        {
            // The table is looked up in Oracle's user_tables view and dropped only if it is found,
            // so a first run without the table raises no error.
            string tableSql = string.Format(@"select * from user_tables where Table_Name='{0}'", TableName.Replace("'", "''"));
            var data = dbOperator.ExecuteDataSet(tableSql).Tables[0];
            if(data.Rows.Count>0)
                dbOperator.ExecuteSQL(string.Format(@"Drop Table {0}", TableName));
        }


        /// <summary>
        /// 构造插入数据库sql语句字段部分
        /// </summary>
        /// <returns></returns>
        protected string GetInsertSql(string expendFields)
        {
            string insertSql = string.Empty;
            // Only the table name and column list are built; the caller appends the VALUES part. A
            // non-empty expendFields must begin with a comma, e.g. ",FLOOR" ends the list with
            // DisplayMethodName,FLOOR).
            insertSql = @"Insert into " + TableName +
                        @"(TITLE,GROUPNAME,SUBGROUPNAME,CATEGORYNAME,PARAMETERNAME,ITEMNAME,UNIT,QUANTITY,DisplayMethodName" + expendFields +")";
            return insertSql;
        }

    }
}
