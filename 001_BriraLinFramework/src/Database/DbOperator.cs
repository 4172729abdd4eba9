/*
 * Wraps one IDbConnection whose concrete type comes from an IDbClassCreator, chosen by DbCategory
 * from the shared DbClassCreators registry. A constructor taking a category, or Set, must run
 * first; the parameterless constructor leaves the creator and Connection null. Callers then open
 * the connection with Open or MakesureOpen before running SQL. BeginTransaction stores its
 * transaction in BeginTransactionHolder, which ExecuteSQL attaches to each command and which
 * Commit and Rollback act on. Dispose closes and releases the connection, the held transaction and
 * the parameter creator.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Common;

namespace BriraLin.Framework.Database
{
    [Export("DbOperator", typeof(DbOperator)), PartCreationPolicy(CreationPolicy.NonShared)]
    public class DbOperator : IDbOperator, IDisposable
    {
        /// <summary>
        /// Assigned only through SetDbClassCreator. It stays null after the parameterless
        /// constructor, so ParameterCreator, ExecuteDataSet and IsTableExist fail until Set is
        /// called.
        /// </summary>
        private IDbClassCreator DbClassCreator { get; set; }

        #region 连接

        /// <summary>
        /// 数据库连接对象
        /// </summary>
        public IDbConnection Connection { get; private set; }

        #endregion

        public DbOperator()
        {

        }
       
        /// <summary>
        /// The creator is always chosen, but a null builder leaves Connection null.
        /// </summary>
        public DbOperator(DbConnectionStringBuilder connectionStringBuilder, DbCategory dbCategory)
        {
            SetDbClassCreator(dbCategory);
            if (connectionStringBuilder != null)
            {
                Connection = this.DbClassCreator.GetConnection(connectionStringBuilder);
            }
        }

        /// <summary>
        /// data is a complete connection string, parsed into a builder, for example "Data
        /// Source=a.accdb" becomes one Data Source key. Null data leaves Connection null.
        /// </summary>
        public DbOperator(string data, DbCategory dbCategory)
        {
            SetDbClassCreator(dbCategory);
            if (data != null)
            {
                DbConnectionStringBuilder dbConnectionStringBuilder = new DbConnectionStringBuilder();
                dbConnectionStringBuilder.ConnectionString = data;
                Connection = this.DbClassCreator.GetConnection(dbConnectionStringBuilder);
            }
        }

        /// <summary>
        /// There is no null check here; the creator's GetConnection turns any build failure into a
        /// generic exception.
        /// </summary>
        public DbOperator(string ip, string db, string account, DbCategory dbCategory)
        {
            SetDbClassCreator(dbCategory);
            Connection = this.DbClassCreator.GetConnection(ip, db, account);
        }

        private void SetDbClassCreator(DbCategory dbCategory)
        {
            this.DbClassCreator = GetDbClassCreatorDefault(dbCategory);
        }

        /// <summary>
        /// The registry is composed lazily the first time it is empty, and the state is static, so
        /// every DbOperator shares it. The first creator whose DbCategory matches is returned. An
        /// unknown category throws rather than returning null.
        /// </summary>
        protected static IDbClassCreator GetDbClassCreatorDefault(DbCategory dbCategory)
        {
            if (DbClassCreators.Count == 0)
            {
                DbClassCreators.Compose();
            }

            IDbClassCreator dbClassCreator = DbClassCreators.Creators.Find((IDbClassCreator creator) =>
            {
                return creator.DbCategory == dbCategory;
            });

            if (dbClassCreator == null)
            {
                throw new Exception($"DbOperator.GetDbClassCreatorDefault指定处理类型{dbCategory.ToString()}无法找到相应的处理程序！");
            }

            return dbClassCreator;

        }
        
        /// <summary>
        /// Virtual hook used by the instance CreateFile; the static helpers always use the default
        /// lookup.
        /// </summary>
        protected virtual IDbClassCreator GetDbClassCreator(DbCategory dbCategory)
        {
            return GetDbClassCreatorDefault(dbCategory);
        }


        #region  检查、初始化数据库

        /// <summary>
        ///  确保数据库连接为打开状态
        /// </summary>
        public bool MakesureOpen()
        {
            // Returns true only when this call opened the connection. It returns false for any
            // state other than Closed, for example Open or Broken, without opening. A null
            // Connection throws.
            if (Connection.State == ConnectionState.Closed)
            {
                Connection.Open();
                return true;
            }
            return false;
        }
        #endregion

        public IDbParameterCreator ParameterCreator
        {
            get
            {
                return DbClassCreator.ParameterCreator;
            }
        }

        public static IDbParameterCreator GetParameterCreator(DbCategory dbCategory)
        {
            return GetDbClassCreatorDefault(dbCategory).ParameterCreator;
        }

        /// <summary>
        /// The creator is replaced even when the builder is null. The previous Connection is
        /// overwritten without being closed.
        /// </summary>
        public bool Set(DbConnectionStringBuilder connectionStringBuilder, DbCategory dbCategory)
        {
            SetDbClassCreator(dbCategory);
            if (connectionStringBuilder != null)
            {
                Connection = this.DbClassCreator.GetConnection(connectionStringBuilder);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gated on ip only, although the Access creators ignore ip. File-based callers must still
        /// pass a non-null ip for a connection to be built.
        /// </summary>
        public bool Set(string ip, string db, string account, DbCategory dbCategory)
        {
            SetDbClassCreator(dbCategory);
            if (ip != null)
            {
                Connection = this.DbClassCreator.GetConnection(ip, db, account);
                return true;
            }

            return false;
        }

        public void Open()
        {
            if (this.Connection != null)
            {
                if (this.Connection.State == ConnectionState.Closed)
                {
                    this.Connection.Open();
                }
            }
        }

        /// <summary>
        /// A new connection is built only when none exists or the current one is Closed. An
        /// existing connection in any other state is kept and false is returned. If Set declines
        /// because ip is null, the following Open runs on the old connection, or throws when there
        /// is none.
        /// </summary>
        public bool Open(string ip, string db, string account, DbCategory dbCategory)
        {
            if (this.Connection != null)
            {
                if (this.Connection.State == ConnectionState.Closed)
                {

                    this.Set(ip, db, account, dbCategory);
                    this.Connection.Open();
                    return true;
                }
            }
            else
            {
                this.Set(ip, db, account, dbCategory);
                this.Connection.Open();
                return true;
            }
            return false;
        }

        #region 事务

        /// <summary>
        /// Each call overwrites the holder, so an earlier transaction is no longer tracked by this
        /// object.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            return BeginTransactionHolder = this.Connection.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel iso)
        {
            return BeginTransactionHolder = this.Connection.BeginTransaction(iso);
        }

        private IDbTransaction BeginTransactionHolder;

        /// <summary>
        /// Does nothing when no transaction was begun. The holder is not cleared afterwards, which
        /// is why ExecuteSQL also checks the transaction's Connection.
        /// </summary>
        public void Commit()
        {
            if (this.BeginTransactionHolder != null)
            {
                this.BeginTransactionHolder.Commit();
            }
        }

        public void Rollback()
        {
            if (this.BeginTransactionHolder != null)
            {
                this.BeginTransactionHolder.Rollback();
            }
        }

        #endregion

        #region 执行SQL

        /// <summary>
        /// 执行SQL操作数据
        /// </summary>
        public int ExecuteSQL(string sql, IDbDataParameter[] parameters = null)
        {
            // The command is bound to BeginTransactionHolder while that transaction is still
            // attached to a connection, so providers that demand it on the command accept it.
            IDbCommand cmd = this.Connection.CreateCommand();
            if (this.BeginTransactionHolder != null && this.BeginTransactionHolder.Connection != null)
            {
                cmd.Transaction = this.BeginTransactionHolder;
            }

            cmd.CommandText = sql;
            if (parameters != null)
            {
                foreach (var param in parameters)
                {
                    cmd.Parameters.Add(param);
                }
            }
            // ExecuteNonQuery returns the affected row count; the connection must already be open.
            try
            {
                return cmd.ExecuteNonQuery();
            }
            catch(Exception e)
            {
                throw e;
            }
            finally
            {
                // Clearing the parameters in all cases frees the same IDbDataParameter objects for
                // reuse. Many ADO.NET providers reject a parameter that already belongs to another
                // command's collection.
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Begin, execute, commit. If ExecuteSQL throws, Commit is skipped and the exception
        /// propagates with the transaction still held; rolling back is left to the caller.
        /// </summary>
        public int ExecuteTransaction(string sql, IDbDataParameter[] parameters = null)
        {
            this.BeginTransaction();

            int affectedRows = this.ExecuteSQL(sql, parameters);

            this.Commit();

            return affectedRows;
        }

        /// <summary>
        /// Runs the same SQL once per parameter array and sums the counts. For example, three
        /// arrays that each update one row return 3, and an empty list commits an empty transaction
        /// and returns 0.
        /// </summary>
        public int ExecuteTransaction(string sql, System.Collections.Generic.IList<IDbDataParameter[]> parametersList)
        {
            this.BeginTransaction();

            int affectedRows = 0;

            foreach (var parameters in parametersList)
            {
                affectedRows += this.ExecuteSQL(sql, parameters);
            }

            this.Commit();

            return affectedRows;
        }

        /// <summary>
        /// Each script runs without parameters inside the single transaction.
        /// </summary>
        public int ExecuteTransaction(System.Collections.Generic.IList<string> sqlScripts)
        {
            this.BeginTransaction();

            int affectedRows = 0;

            foreach (var sql in sqlScripts)
            {
                affectedRows += this.ExecuteSQL(sql);
            }

            this.Commit();

            return affectedRows;
        }

        /// <summary>
        /// Each key is a SQL text and its value holds the parameter arrays to run it with.
        /// Statements run in the dictionary's enumeration order.
        /// </summary>
        public int ExecuteTransaction(System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<IDbDataParameter[]>> sqlsDictionary)
        {
            this.BeginTransaction();

            int affectedRows = 0;

            foreach (var kv in sqlsDictionary)
            {
                foreach (var item in kv.Value)
                {
                    affectedRows += this.ExecuteSQL(kv.Key, item);
                }

            }

            this.Commit();

            return affectedRows;
        }

        /// <summary>
        /// 执行SQL查询数据
        /// </summary>
        public IDataReader ExecuteReader(string sql)
        {
            // The command is not bound to the held transaction and takes no parameters. The reader
            // is returned open, so the caller must dispose it; the connection must already be
            // open.
            IDbCommand cmd = this.Connection.CreateCommand();

            cmd.CommandText = sql;
            IDataReader dr;
            try
            {
                dr = cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                throw;
            }
            return dr;
        }

        /// <summary>
        ///  执行查询数据
        /// </summary>
        public DataSet ExecuteDataSet(string sql, string tableName = "objDataSet")
        {
            IDbCommand cmd = this.Connection.CreateCommand();
            cmd.CommandText = sql;
            try
            {
                // The adapter is built by the creator from the same sql and Connection.
                // DbDataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards.
                IDataAdapter da = DbClassCreator.GetDataAdapter(sql, Connection);

                // tableName names the DataSet; the filled tables get the adapter's default names,
                // such as "Table".
                DataSet ds = new DataSet(tableName);
                da.Fill(ds);
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public DataSet ExecuteDataSet(string sql, System.Collections.Generic.IList<IDbDataParameter> parameters, string tableName = "objDataSet")
        {
            IDbCommand cmd = this.Connection.CreateCommand();
            cmd.CommandText = sql;
            try
            {
                IDbDataAdapter da = DbClassCreator.GetDataAdapter(sql, Connection);

                // The parameters go onto the adapter's SelectCommand; a null list throws here.
                foreach (var item in parameters)
                {
                    da.SelectCommand.Parameters.Add(item);
                }
                DataSet ds = new DataSet(tableName);
                da.Fill(ds);
                return ds;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        #endregion

        #region "文件 修改/创建工具"

        /// <summary>
        /// 新建数据库
        /// </summary>
        public void CreateFile(string path, DbCategory dbCategory = DbCategory.SQLite)
        {
            // Defaults to SQLite. Creators that keep DbClassCreatorBase.CreateFile, which includes
            // the Accdb and Mdb creators, throw NotSupportedException.
            this.GetDbClassCreator(dbCategory).CreateFile(path);
        }

        public static void CreateDatabase(string path, DbCategory dbCategory)
        {
            GetDbClassCreatorDefault(dbCategory).CreateFile(path);
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void Close()
        {
            if (Connection != null)
            {
                // Only an Open connection is closed; other states are left as they are.
                if (Connection.State == ConnectionState.Open)
                {
                    try
                    {
                        Connection.Close();
                    }
                    catch(Exception e)
                    {
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        ///  释放资源
        /// </summary>
        public void Dispose()
        {
            // The connection is closed first. Then the held transaction's connection, if still
            // attached, is closed and the transaction disposed and cleared. Next the parameter
            // creator is disposed, and finally the connection itself.
            this.Close();
            if (BeginTransactionHolder != null)
            {
                if (BeginTransactionHolder.Connection != null)
                {
                    BeginTransactionHolder.Connection.Close();//链接为空将异常发生
                }
                this.BeginTransactionHolder.Dispose();
                BeginTransactionHolder = null;
            }
            // Reading ParameterCreator goes through DbClassCreator, so the creator is checked for
            // null first.
            if (this.DbClassCreator != null && this.ParameterCreator != null)
            {
                this.ParameterCreator.Dispose();
            }
            if (Connection != null)
            {
                this.Connection.Dispose();
            }
        }

        #endregion

        #region 扩展功能

        /// <summary>
        ///  该表是否存在
        /// </summary>
        public bool IsTableExist(string name)
        {
            // Both existence checks pass the current Connection to the creator, which does the
            // work.
            return this.DbClassCreator.IsTableExist(this.Connection, name);
        }

        public bool IsColumnExist(string tableName, string columnName)
        {
            return this.DbClassCreator.IsColumnExist(this.Connection, tableName, columnName);
        }
        #endregion
    }
}
