#region Usings

using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

#endregion

namespace BriraLin.Framework.Database.Impl
{
    /// <summary>
    /// ИНТЕРФЕЙС РАБОТЫ С БАЗОЙ ДАННЫХ ACCESS
    /// </summary>
    internal abstract class AccessClassCreator : IDbClassCreator
    {
        #region Implementation of IDbClassCreator

        /// <summary>
        /// Each concrete subclass fixes the category, and CreateFile puts it into its error
        /// message, so the subclass must never return a category of another engine.
        /// </summary>
        public abstract DbCategory DbCategory { get; }

        /// <summary>
        /// Access databases keep their structure information in the table "DbInformation", while
        /// SQLite uses "DBSETTINGS"; callers must take the name from here, not hard-code it.
        /// </summary>
        public string DbStructTableName { get { return "DbInformation";} }

        /// <summary>
        /// Subclasses supply only the provider and data source; the user and password keys are
        /// added afterwards in GetConnection.
        /// </summary>
        public abstract DbConnectionStringBuilder GetConnectionStringBuilder(string dataSource, string user, string password);

        /// <summary>
        /// получить соединение с БД по строке соединения
        /// </summary>
        /// <param name="connectionStringBuilder">полная строка соединения</param>
        /// <returns>объект соединения</returns>
        public IDbConnection GetConnection(DbConnectionStringBuilder connectionStringBuilder)
        {
            // The builder is used as given, so no default user is added on this path, unlike the
            // overload with user and password.
            return new OleDbConnection(connectionStringBuilder.ConnectionString);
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
            // The order matters: the subclass builder comes first, and then the Jet keys are added
            // to it, so the subclass must not add "User Id" itself.
            DbConnectionStringBuilder connectionStringBuilder = GetConnectionStringBuilder(dataSource, user, password);
            // An empty or null user becomes "Admin", because Jet needs a user id even when the
            // file has no user-level security.
            connectionStringBuilder.Add("User Id", String.IsNullOrEmpty(user) ? "Admin" : user);
            // The password key is added only when a password is given, so an empty string never
            // adds an empty database password.
            if (!String.IsNullOrEmpty(password))
                connectionStringBuilder.Add("Jet OLEDB:Database Password", password);
            return new OleDbConnection(connectionStringBuilder.ConnectionString);
        }

        /// <returns>объект подготовленного запроса в БД</returns>
        public DbCommand GetCommand(string cmdText, IDbConnection connection)
        {
            // The cast throws InvalidCastException if the connection comes from another provider;
            // connection and command must come from the same creator.
            return new OleDbCommand(cmdText, (OleDbConnection)connection);
        }

        /// <returns>объект подготовленного запроса в БД</returns>
        public DbCommand GetCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            // The transaction must be an OleDbTransaction opened on this connection, or the cast
            // throws.
            return new OleDbCommand(cmdText, (OleDbConnection)connection, (OleDbTransaction)transaction);
        }

        /// <returns>объект DbDataAdapter</returns>
        public DbDataAdapter GetDataAdapter(string cmdText, IDbConnection connection)
        {
            // The adapter gets only a select command; insert, update and delete commands must be
            // set by the caller or built from it.
            return new OleDbDataAdapter(cmdText, (OleDbConnection) connection);
        }

         /// <summary>
          /// создает файл базы БД
 /// </summary>
        /// <param name="databaseFileName">путь к файлу</param>
        public void CreateFile(string databaseFileName)
        {
            // Access files cannot be created by this layer, so this always throws and names the
            // category in the message; callers must check the category before they call it.
            throw new Exception(
                String.Format("Подсистема БД категории \"{0}\" не поддерживает создание файла", DbCategory));
        }
        
        /// <returns>создатель параметров запроса БД</returns>
        public IDbParameterCreator ParameterCreator { get { return new AccessParameterCreator();} }

        public bool IsTableExist(IDbConnection connection, string tableName)
        {
            DataTable tables = ((OleDbConnection)connection).GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, tableName, "TABLE" });
            return tables != null && tables.Rows.Count > 0;
        }

        public bool IsColumnExist(IDbConnection connection, string tableName, string columnName)
        {
            DataTable columns = ((OleDbConnection)connection).GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, tableName, columnName });
            return columns != null && columns.Rows.Count > 0;
        }

        #endregion

    }
}
