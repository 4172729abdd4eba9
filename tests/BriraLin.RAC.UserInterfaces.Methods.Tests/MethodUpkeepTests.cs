/*
 * Checks the export of the project's method templates to a SQLite method database. It also checks
 * that the work content panel replaces its list when a different bill item arrives. The export
 * test reads whole tables back through one DbOperator and matches rows by component name, template
 * name or item id.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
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
                        // Reads every row of a table; the name is bracketed because it is spliced
                        // into the SQL text.
                        Func<string, DataRow[]> rows = table => db.ExecuteDataSet("SELECT * FROM [" + table + "]").Tables[0].Rows.Cast<DataRow>().ToArray();
                        // The item ids are compared as text, as the exported MethodItemId and Ids
                        // columns are read as strings.
                        string wallItem = project.WallMethod.Ids.Single().ToString(), columnItem = project.ColumnMethod.Ids.Single().ToString();
                        var wallMethod = rows("QD_Method_Template").Single(r => (string)r["ComponentName"] == "墙");
                        Assert.Equal(new object[] { "砌体墙", wallItem }, new[] { wallMethod["Name"], wallMethod["Ids"] });
                        // Sorted so the comparison does not depend on row order.
                        Assert.Equal(new object[] { "A3-1", "A3-2" }, rows("QD_Method_QdDe").Where(r => (string)r["MethodItemId"] == wallItem).Select(r => r["NumberText"]).OrderBy(n => n));
                        Assert.Equal("C30", rows("QD_Method_De_Template").Single(r => (string)r["Name"] == "矩形柱")["Materials"]);
                        Assert.Equal("A4-5", rows("QD_Method_De_Item").Single(r => (string)r["MethodItemId"] == columnItem)["NumberText"]);
                    }
                }
                finally
                {
                    // The database file is deleted even when an assert fails, while the project is
                    // still open.
                    File.Delete(path);
                }
            }
        }

        [Fact]
        public void AnotherBillItemsWorkContentComesInANewListSoTheShownLinesChange()
        {
            var panel = new WorkContentControlViewModel();
            panel.WorkContentChangedHandle(new QdItemViewModel(new ItemQd { WorkContent = "调制砂浆#砌砖" }));
            var shown = panel.WorkContentItems;

            panel.WorkContentChangedHandle(new QdItemViewModel(new ItemQd { WorkContent = "运输" }));

            // The property is given a new list rather than the old one being changed in place, and
            // it holds only the new item's 运输.
            Assert.NotSame(shown, panel.WorkContentItems);
            Assert.Equal(new[] { "运输" }, panel.WorkContentItems);
        }
    }
}
