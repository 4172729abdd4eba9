/*
 * Runs DbOperator against a fresh SQLite file in the temp folder. Each test creates the database,
 * opens it and makes a Layer table, then writes and reads through the operator's transaction,
 * query and schema calls. xUnit builds a new instance for each test, so every test gets its own
 * Guid-named file, which Dispose deletes.
 */
using System;
using System.IO;
using BriraLin.Framework.Database;
using Xunit;

namespace BriraLin.Framework.Tests
{
    public class DbOperatorTests : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public void Dispose()
        {
            if (File.Exists(_path)) File.Delete(_path);
        }

        private DbOperator OpenNewFile()
        {
            DbOperator.CreateDatabase(_path, DbCategory.SQLite);
            var db = new DbOperator("Data Source=" + _path, DbCategory.SQLite);
            db.Open();
            db.ExecuteSQL("CREATE TABLE Layer (Name TEXT, Height REAL)");
            return db;
        }

        [Fact]
        public void WritesInATransactionAndReadsBack()
        {
            using (var db = OpenNewFile())
            {
                var p = db.ParameterCreator;
                // Each inner array is one parameter set for the same INSERT, so this call writes
                // two rows, F1 and F2.
                db.ExecuteTransaction("INSERT INTO Layer (Name, Height) VALUES (@name, @height)", new[]
                {
                    new[] { p.GetParameter("@name", "F1"), p.GetParameter("@height", 3000.0) },
                    new[] { p.GetParameter("@name", "F2"), p.GetParameter("@height", 3300.0) },
                });

                // ORDER BY Name makes F2 the row at index 1.
                var table = db.ExecuteDataSet("SELECT Name, Height FROM Layer ORDER BY Name").Tables[0];
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("F2", table.Rows[1]["Name"]);
                // The REAL column reads back as a double, hence 3300.0 rather than 3300.
                Assert.Equal(3300.0, table.Rows[1]["Height"]);
                Assert.True(db.IsTableExist("Layer"));
                Assert.True(db.IsColumnExist("Layer", "Height"));
                Assert.False(db.IsColumnExist("Layer", "Area"));
                Assert.False(db.IsTableExist("Room"));
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNothing()
        {
            using (var db = OpenNewFile())
            {
                db.BeginTransaction();
                db.ExecuteSQL("INSERT INTO Layer (Name, Height) VALUES ('F1', 3000)");
                db.Rollback();

                using (var reader = db.ExecuteReader("SELECT COUNT(*) FROM Layer"))
                {
                    reader.Read();
                    // SQLite's COUNT(*) is a 64-bit integer, hence GetInt64 and 0L.
                    Assert.Equal(0L, reader.GetInt64(0));
                }
            }
        }

        [Fact]
        public void UnknownCategoryIsRefused()
        {
            // Assert.Throws matches the exact type, so this passes only if the constructor throws
            // a plain Exception and not a subclass.
            Assert.Throws<Exception>(() => new DbOperator("Data Source=x", DbCategory.MySQL));
        }
    }
}
