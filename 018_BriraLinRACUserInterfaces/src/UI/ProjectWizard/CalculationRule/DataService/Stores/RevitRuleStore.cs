using System.Collections.Generic;
using Autodesk.Revit.DB;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.ProjectExchange;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;

namespace BriraLin.RAC.Modeling.Core.Data
{
    /// <summary>
    /// Another product's Revit rule database: the report parameters of Revit categories and the entity rows
    /// of each category, which its output export reports. This product keeps no such database: its queries
    /// answer no rows.
    /// </summary>
    public static class DatabaseHelper
    {
        public static IDbOperator Construct()
        {
            return new DbOperator();
        }

        public static RevitRuleDatabase Create(this IDbOperator linker, DbCategory category)
        {
            return new RevitRuleDatabase();
        }
    }

    public class RevitRuleDatabase
    {
        public IList<T> Query<T>(string statement, params object[] args)
        {
            return new List<T>();
        }
    }

    public static class RevitRuleStatements
    {
        public const string GetReportParamItem = "GetReportParamItem";
        public const string GetEntityRevitDatas = "GetEntityRevitDatas";
    }

    /// <summary>A Revit category's report parameters: the category and its name in the report.</summary>
    public class ReportParamItem
    {
        public BuiltInCategory Category { get; set; }
        public string CategoryName { get; set; }
    }

    /// <summary>An entity row of a Revit category.</summary>
    public class EntityRevitData
    {
    }

    /// <summary>A category's part of the report: its name and its rows.</summary>
    public class ReportData
    {
        public string CategoryName { get; set; }
        public IList<EntityRevitData> ReportDetail { get; set; }
    }

    /// <summary>
    /// The current project's output rules, as the output export reports them by category.
    /// </summary>
    public class ProjOutputRuleManager : BasicExchangeManager
    {
        public ProjOutputRuleManager(IRevitModelManager revitModelManager)
            : base(revitModelManager)
        {
        }
    }

    public static class CategoryReport
    {
        /// <summary>The category's report rows: its entity rows.</summary>
        public static IList<EntityRevitData> GetCategoryReportData(this IProjOutputRuleManager rules, IList<EntityRevitData> rows, ReportParamItem category)
        {
            return rows;
        }

        /// <summary>The report's data is the categories' own; nothing more to make.</summary>
        public static void CreateCategoryReportData(this IProjOutputRuleManager rules, IList<ReportData> report)
        {
        }
    }
}
