/*
 * Builds the layer information report. It loads a template from the template folder under the
 * application's base directory and adds a right-aligned footer with today's date. It then sets the
 * isComany variable, fills a table from an SQL query over EQ_Record and registers that table with
 * the report. The provider is exported under ReportType.LayerInfo, and MEF creates a new instance
 * of it for each import.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Indicator
{
    using BriraLin.Framework.Database;
    using BriraLin.RAC.Model;
    using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
    using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Components;
    using Stimulsoft.Report.Dictionary;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data;
    using System.Linq;
    using System.Text;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ReportExport(typeof(IReportProvider), ReportType.LayerInfo)]
    public class LayerInfoProvider : BaseReportProvider
    {
        public override ReportType ReportType
        {
            get { return ReportType.LayerInfo; }
        }

        public override StiReport GenerateReport(IDbOperator accessor, bool isCompany = false)
        {
            #region 模板信息
            // 获取当前运行空间
            string root = System.AppDomain.CurrentDomain.BaseDirectory;
            //获取模板文件夹
            string templatePath = System.IO.Path.Combine(root, base.GetTemplatFolderName());
            string name = "图层信息.mrt";

            // 创建报表对象
            StiReport report = new StiReport();

            // 加载报表模板
            report.Load(System.IO.Path.Combine(templatePath, name));
            #endregion

            #region 页脚

            StiFooterBand stiHeaderBand = new StiFooterBand();
            stiHeaderBand.Height = 1;//单位为厘米
            stiHeaderBand.Page = report.Pages[0];
            StiText text = new StiText();
            text.HorAlignment = StiTextHorAlignment.Right;
            text.Text = DateTime.Now.ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            text.Left = 9;
            // With Left at 9, the text ends 1 unit short of the page's right edge; for a client
            // width of 19 the text would be 9 wide and span from 9 to 18.
            text.Width = report.Pages[0].ClientRectangle.Width - 10;
            text.Height = 0.6;
            text.Page = report.Pages[0];
            stiHeaderBand.Components.Add(text);
            report.Pages[0].Components.Add(stiHeaderBand);
            #endregion
            // The key must match the variable name defined in the template exactly.
            report.Dictionary.Variables["isComany"].ValueObject = isCompany;

            StringBuilder sql = new StringBuilder();
            // The query joins EQ_Record to itself: each layer-field row (EQRE) is matched to its
            // component-type parent through PID. It returns the user ID, the parent's text as 构件类型
            // twice, the layer's text as 图层名, and empty 功能区 and 任务状态 columns.
            sql.Append(@"select EQRE.UserID as UserID,EQME.RecordText as 构件类型,EQME.RecordText as 构件类型,EQRE.RecordText as 图层名,''  as 功能区,'' as 任务状态  from EQ_Record EQME ");
            sql.Append(@"inner join EQ_Record EQRE on EQME.PID=EQRE.ID where EQME.Category='构件类型字段' and EQRE.Category='构件图层字段'");

            report.Compile();

            // 加载数据
            DataSet generalDataSet = new DataSet();
            generalDataSet.Namespace = "LayerInfoTable";

            DictionaryTable LayerInfoTable = new DictionaryTable();
            LayerInfoTable.Name = "LayerInfoTable";

            //加载主表数据
            LayerInfoTable.Connection = new System.Data.OleDb.OleDbConnection(accessor.ConnectionString);
            // The query runs over an OleDb connection built from the accessor's connection string
            // when FillTable is called on the next line.
            LayerInfoTable.SelectCommand = sql.ToString();
            LayerInfoTable.FillTable();

            // The filled dictionary table is added to the data set under its name.
            LayerInfoTable.TableName = LayerInfoTable.Name;
            generalDataSet.Tables.Add(LayerInfoTable);

            report.RegData(generalDataSet);

            return report;
        }
    }
}
