using System;
using System.Data;
using System.IO;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    /// <summary>
    /// The method (做法) upkeep's export of the project's templates (a wall's bill method, its bill item, quota items
    /// and feature, and a column's quota method) to a method database.
    /// </summary>
    public class MethodUpkeepTests
    {
        [Fact]
        public void ExportWritesTheTemplatesMethodsToAMethodDatabase()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mth");
            using (var project = new ProjectMethods())
            {
                try
                {
                    new ExportMethodService().ExportDbData(path, project.Own);

                    using (var db = new DbOperator(path, null, null, DbCategory.SQLite))
                    {
                        var templates = db.ExecuteDataSet("SELECT [Name], [ComponentName], [Ids] FROM [QD_Method_Template]").Tables[0];
                        Assert.Equal(new object[] { "砌体墙", "墙", project.WallMethod.Ids.Single().ToString() }, templates.Rows.Cast<DataRow>().Single().ItemArray);
                        var quotaItems = db.ExecuteDataSet("SELECT [NumberText] FROM [QD_Method_QdDe] ORDER BY [NumberText]").Tables[0];
                        Assert.Equal(new object[] { "A3-1", "A3-2" }, quotaItems.Rows.Cast<DataRow>().Select(r => r[0]));
                        var columnMethod = db.ExecuteDataSet("SELECT [Name], [Materials] FROM [QD_Method_De_Template]").Tables[0];
                        Assert.Equal(new object[] { "矩形柱", "C30" }, columnMethod.Rows.Cast<DataRow>().Single().ItemArray);
                        var columnItem = db.ExecuteDataSet("SELECT [NumberText] FROM [QD_Method_De_Item]").Tables[0];
                        Assert.Equal("A4-5", columnItem.Rows.Cast<DataRow>().Single()[0]);
                    }
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }
    }
}
