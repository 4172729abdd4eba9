#region Usings

using System.ComponentModel.Composition;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

#endregion

namespace BriraLin.Framework.Database.Impl
{
    /// <summary>
    /// ИНТЕРФЕЙС РАБОТЫ С БАЗОЙ ДАННЫХ SQLite
    /// </summary>
    [Export("SQLite", typeof(IDbClassCreator))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SQLiteClassCreator : IDbClassCreator
    {
        #region Implementation of IDbClassCreator

        /// <returns>категория СУБД</returns>
        public DbCategory DbCategory
        {
            // This value is the key that matches the "SQLite" export name used for MEF lookup.
            get { return DbCategory.SQLite; }
        }

        /// <returns>создатель параметров запроса БД</returns>
        public IDbParameterCreator ParameterCreator
        {
            // A new creator is made on every access, so callers should not compare instances.
            get { return new SQLiteParameterCreator();}
        }

        /// <summary>
        /// This is the table name for structure information in SQLite files; Access uses
        /// "DbInformation".
        /// </summary>
        public string DbStructTableName { get { return "DBSETTINGS"; } }

        /// <summary>
        /// получить соединение с БД по строке соединения
        /// </summary>
        /// <param name="connectionStringBuilder">полная строка соединения</param>
        /// <returns>объект соединения</returns>
        public IDbConnection GetConnection(DbConnectionStringBuilder connectionStringBuilder)
        {
            // The builder string is passed through as it is, so a password in it is applied.
            return new SQLiteConnection(connectionStringBuilder.ConnectionString);
        }

        /// <summary>
        /// получить соединение с БД по части строки соединения
        /// </summary>
        /// <param name="dataSource">строка к файлу базы данных</param>
        /// <param name="user">имя пользователя id</param>
        /// <param name="password">пароль</param>
        /// <returns>объект соединения</returns>
        public IDbConnection GetConnection(string dataSource, string user, string password)
        {
            // The user is ignored for SQLite, and no keys are added after the builder, unlike the
            // Access path.
            DbConnectionStringBuilder connectionStringBuilder = GetConnectionStringBuilder(dataSource, user, password);
            return new SQLiteConnection(connectionStringBuilder.ConnectionString);
        }

        /// <summary>
        /// получить строку соединения с данной БД
        /// </summary>
        /// <param name="dataSource">строка к файлу базы данных</param>
        /// <param name="user">имя пользователя id</param>
        /// <param name="password">пароль</param>
        /// <returns>объект <see cref="DbConnectionStringBuilder"/></returns>
        public DbConnectionStringBuilder GetConnectionStringBuilder(string dataSource, string user, string password)
        { 
            // The user is dropped because SQLite has no user accounts. A password is set only when
            // one is given: an empty one would ask for an encrypted database.
            var builder = new SQLiteConnectionStringBuilder { DataSource = dataSource };
            if (!string.IsNullOrEmpty(password)) builder.Password = password;
            return builder;
        }

        /// <returns>объект подготовленного запроса в БД</returns>
        public DbCommand GetCommand(string cmdText, IDbConnection connection)
        {
            // The connection must be a SQLiteConnection, or the cast throws.
            return new SQLiteCommand(cmdText, (SQLiteConnection)connection);
        }

        /// <returns>объект подготовленного запроса в БД</returns>
        public DbCommand GetCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            // The transaction must be a SQLiteTransaction on the same connection, or the cast
            // throws.
            return new SQLiteCommand(cmdText, (SQLiteConnection)connection, (SQLiteTransaction)transaction);
        }

        /// <returns>объект DbDataAdapter</returns>
        public DbDataAdapter GetDataAdapter(string cmdText, IDbConnection connection)
        {
            // Only the select command is set on the adapter; other commands must be supplied by
            // the caller.
            return new SQLiteDataAdapter(cmdText, (SQLiteConnection) connection);
        }

        /// <summary>
        /// создает файл базы БД
        /// </summary>
        /// <param name="databaseFileName">путь к файлу</param>
        public void CreateFile(string databaseFileName)
        {
            // SQLiteConnection.CreateFile writes an empty file at the path and replaces any file
            // already there, so callers must check for an existing file first.
            SQLiteConnection.CreateFile(databaseFileName);
        }

        public bool IsTableExist(IDbConnection connection, string tableName)
        {
            return Count(connection, "SELECT COUNT(*) FROM sqlite_master WHERE type IN ('table', 'view') AND name = @table", tableName, null) > 0;
        }

        public bool IsColumnExist(IDbConnection connection, string tableName, string columnName)
        {
            return Count(connection, "SELECT COUNT(*) FROM pragma_table_info(@table) WHERE name = @column", tableName, columnName) > 0;
        }

        private long Count(IDbConnection connection, string sql, string tableName, string columnName)
        {
            using (var cmd = new SQLiteCommand(sql, (SQLiteConnection)connection))
            {
                cmd.Parameters.AddWithValue("@table", tableName);
                if (columnName != null) cmd.Parameters.AddWithValue("@column", columnName);
                return System.Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        #endregion
    }
}
