/*
 * Builds a compiled Stimulsoft report for the RD_JiChuLiang report type: it loads the template
 * from Resource, looks up a view by name, fills a table adapter from a data view provider, binds
 * that one adapter source to two named report data sources, and adds any extra variables before
 * compiling. A separate small record type holds a single label string.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using BriraLin.Framework.ComponentModel;
using BriraLin.Framework.Database;
using BriraLin.Framework.Expressions;
using BriraLin.RAC.Core.Common;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI;
using BriraLin.RAC.UserInterfaces.UI.BIMQuery;
using BriraLin.RAC.UserInterfaces.UI.BIMQuery.Brick;
using BriraLin.RAC.UserInterfaces.UI.BIMQuery.Brick.Data;
using BriraLin.RAC.UserInterfaces.UI.BIMQuery.Brick.Define;
using BriraLin.RAC.UserInterfaces.UI.BIMQuery.Brick.Identifier;
using BriraLin.RAC.UserInterfaces.UI.BIMQuery.Brick.Result;
using BriraLin.RAC.UserInterfaces.UI.BIMQuery.Component;
using BriraLin.RAC.UserInterfaces.UI.Report.Enum;
using BriraLin.RAC.UserInterfaces.UI.Report.Factory;
namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
	[ReportExport(typeof(IReportProvider), ReportType.RD_JiChuLiang), PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class JiChuLiangProvider : BaseReportProvider
	{
		/// <summary>
		/// Returns the same ReportType value that the ReportExport attribute registers this class
		/// under.
		/// </summary>
		public override ReportType ReportType
		{
			get
			{
				return ReportType.RD_JiChuLiang;
			}
		}
		public override StiReport GenerateReport(IDbOperator db, bool userData)
		{
			StiReport report = new StiReport();
			report.LoadFromString(this.Resource);
			IView view = JiChuLiangProvider.GetView("基础量统计", db);
			// Starts empty and is handed to CreateDataViewProvider along with the view.
			List<BaseDataItem> source = new List<BaseDataItem>();
			IDataViewProvider provider = this.CreateDataViewProvider(view, db, source);
			StiDataTableAdapterSource adapterSource = base.FillingTableAdapter(report, provider, "解析后JSON数据");
			BaseReportProvider.SetAdapterSource(report, "解析后JSON数据", adapterSource.Source);
			// Both data source names are bound to the same adapter source, so they read the same
			// table.
			BaseReportProvider.SetAdapterSource(report, "原始JSON数据", adapterSource.Source);
			StiVariable[] extendVariable = this.GetExtendVariable();

			// A null array means no extra variables are added.
			if (extendVariable != null) {
				StiVariable[] array = extendVariable;
				for (int i = 0; i < array.Length; i++) {
					StiVariable variable = array[i];
					report.Dictionary.Variables.Add(variable);
				}
			}
			// Compiling comes after the variables are added, so the compiled report includes them.
			report.Compile();
			return report;
		}
	}
}

namespace DetailModels
{
	/// <summary>
	/// Carries one Label string, stored in a private field with a plain getter and setter.
	/// </summary>
	internal class DetailItem : ad.RecordBase
	{
		private string label;
		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}
	}
}
