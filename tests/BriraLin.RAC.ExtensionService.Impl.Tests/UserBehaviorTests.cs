/*
 * Checks that a project save and a command recorded through UserBehaviorsDataService end up as
 * rows in the SQLite file at CoreSetting.UserBehaviorsPath. The file is deleted before the service
 * is made, so no rows from an earlier run count toward the single Message row expected, and
 * deleted again after the rows are read back through DbOperator.
 */
using System;
using System.Data;
using System.IO;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.ExtensionService.Core.Data;
using Xunit;

namespace BriraLin.RAC.ExtensionService.Impl.Tests
{
    public class UserBehaviorTests
    {
        [Fact]
        public void AProjectSaveAndACommandAreRecordedInTheLocalBehaviorFile()
        {
            if (File.Exists(CoreSetting.UserBehaviorsPath)) File.Delete(CoreSetting.UserBehaviorsPath);
            var service = new UserBehaviorsDataService();

            service.SaveProjectBehaviorInfo(new ProjectBehaviorInfo { DocName = "Tower", Size = 1024, LayerCount = 3, QdDeLib = "lib", ComponentCount = 7, Area = 12.5, OperationDate = DateTime.Now });
            service.UseCommand("Save");

            using (var db = new DbOperator("Data Source=" + CoreSetting.UserBehaviorsPath, DbCategory.SQLite))
            {
                db.Open();
                DataTable messages = db.ExecuteDataSet("select ProjectName, Size from Message").Tables[0];
                Assert.Equal(1, messages.Rows.Count);
                // Both columns are compared as trimmed text, so the Size of 1024 is expected back
                // as the string "1024".
                Assert.Equal("Tower", messages.Rows[0]["ProjectName"].ToString().Trim());
                Assert.Equal("1024", messages.Rows[0]["Size"].ToString().Trim());
                Assert.Equal("Save", db.ExecuteDataSet("select CommandName from UseCommand").Tables[0].Rows[0]["CommandName"].ToString().Trim());
            }
            File.Delete(CoreSetting.UserBehaviorsPath);
        }
    }
}
