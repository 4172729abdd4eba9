/*
 * Supplies the shared part of each IDbClassCreator; subclasses provide only DbCategory and the
 * connection string builder. Connection, command and data-adapter objects are created by
 * reflection. The type name joins the namespace of the DbCategory enum, PromptUtil.Convert applied
 * to the category name, and a suffix. The instance is made from the assembly that declares
 * DbCategory, and non-public constructors are allowed.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.IO;
using BriraLin.Framework.Database;
using Prompt;

namespace Providers
{
    internal abstract class DbClassCreatorBase : IDbClassCreator
    {
        /// <summary>
        /// The same fixed table name is returned for every category.
        /// </summary>
        public string DbStructTableName
        {
            get
            {
                return "preffixmswhlyDbStructTable";
            }
        }

        public abstract DbCategory DbCategory { get; }
        public abstract DbConnectionStringBuilder GetConnectionStringBuilder(string ip, string db, string account);

        public IDbConnection GetConnection(DbConnectionStringBuilder connectionStringBuilder)
        {

            // Assembly.CreateInstance returns null when no type has the composed name, so this
            // method then returns null. The connection string is passed as the only constructor
            // argument.
            return (IDbConnection)this.DbCategory.GetType().Assembly.CreateInstance(
                $"{this.DbCategory.GetType().Namespace}.{PromptUtil.Convert(this.DbCategory.ToString()).ToString()}Connection",
                false,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null,
                new object[] { connectionStringBuilder.ConnectionString },
                null,
                null);


        }

        /// <summary>
        /// Any failure, in the builder or in creation, is rethrown as a plain Exception("Error!").
        /// Callers see only that message.
        /// </summary>
        public IDbConnection GetConnection(string ip, string db, string account)
        {
            try
            {
                DbConnectionStringBuilder connectionStringBuilder = this.GetConnectionStringBuilder(ip, db, account);

                return this.GetConnection(connectionStringBuilder);
            }
            catch (Exception e)
            {
                throw new Exception("Error!");
            }
        }

        public DbCommand GetCommand(string sql, IDbConnection Connection)
        {
            // The command constructor is called with sql and the connection.
            return (DbCommand)this.DbCategory.GetType().Assembly.CreateInstance(
                $"{this.DbCategory.GetType().Namespace}.{PromptUtil.Convert(this.DbCategory.ToString()).ToString()}Command",
                false,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null,
                new object[] { sql, Connection },
                null,
                null);


        }

        public DbCommand GetCommand(string sql, IDbConnection Connection, IDbTransaction Transaction)
        {
            // Same lookup, but the command constructor also receives the transaction.
            return (DbCommand)this.DbCategory.GetType().Assembly.CreateInstance(
                $"{this.DbCategory.GetType().Namespace}.{PromptUtil.Convert(this.DbCategory.ToString()).ToString()}Command",
                false,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null,
                new object[] { sql, Connection, Transaction },
                null,
                null);
        }

        /// <summary>
        /// DbOperator.ExecuteDataSet uses this adapter; its SelectCommand carries sql.
        /// </summary>
        public DbDataAdapter GetDataAdapter(string sql, IDbConnection Connection)
        {
            return (DbDataAdapter)this.DbCategory.GetType().Assembly.CreateInstance(
                $"{this.DbCategory.GetType().Namespace}.{PromptUtil.Convert(this.DbCategory.ToString()).ToString()}DataAdapter",
                false,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null,
                new object[] { sql, Connection },
                null,
                null);
        }

        public void CreateFile(string path)
        {
            // Every creator that inherits this method without re-implementing it, including the
            // Accdb and Mdb creators, throws here.
            throw new System.NotSupportedException("不支持的关系型数据库!");
        }

        public IDbParameterCreator ParameterCreator
        {
            // DbParameterCreator.Create is called on every read, with this creator passed in.
            get { return BriraLin.Framework.Database.DbParameterCreator.Create(this); }
        }
    }
}
