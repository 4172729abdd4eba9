using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace BriraLin.Framework.Database
{
  /// <summary>
  /// 类IDbOperator
  /// 数据库操作器
  /// 基础数据库操作器
  /// 内部使用线程同步锁，以防止对同一实例操作时意外关闭
  /// 内部不对数据库操作的安全性进行处理
  /// 如果程序中有线程安全机制则无需担心，但如果不能确定并且有可能同时对一个实例执行操作的话，请使用自行构造带锁器的线程安全型数据库操作器
  /// </summary>
  public interface IDbOperator : IDisposable
  {
    #region IDbOperator接口成员
    /// <summary>
    /// 属性Connection
    /// 连接对象，只读
    /// </summary>
    IDbConnection Connection { get; }
    /// <summary>
    /// 属性ParameterCreator
    /// 数据库参数创建器，只读
    /// </summary>
    IDbParameterCreator ParameterCreator { get; }
    /// <summary>
    /// 方法Set
    /// 设置连接对象初始化参数
    /// </summary>
    /// <param name="connectionStringBuilder">连接建立器</param>
    /// <param name="category">数据库类型</param>
    /// <returns>是否成功</returns>
    bool Set(DbConnectionStringBuilder connectionStringBuilder, DbCategory category);
    /// <summary>
    /// 方法Set
    /// 设置连接对象初始化参数
    /// </summary>
    /// <param name="dbfile">连接文件路径</param>
    /// <param name="userID">数据访问账号</param>
    /// <param name="password">数据访问口令</param>
    /// <param name="category">数据库类型</param>
    /// <returns>是否成功</returns>
    bool Set(string dbfile, string userID, string password, DbCategory category);
    /// <summary>
    /// 方法MakesureOpen
    /// 确保连接对象已打开
    /// </summary>
    /// <returns>连接对象是否已打开</returns>
    bool MakesureOpen();
    /// <summary>
    /// 方法Open
    /// 打开数据库连接
    /// </summary>
    void Open();
    /// <summary>
    /// 方法Open
    /// 打开数据库连接
    /// </summary>
    /// <param name="dbfile">数据文件路径</param>
    /// <param name="userID">数据访问账号</param>
    /// <param name="password">数据访问口令</param>
    /// <param name="category">数据库类型</param>
    /// <returns>是否已打开</returns>
    bool Open(string dbfile, string userID, string password, DbCategory category);
    /// <summary>
    /// 方法BeginTransaction
    /// 开始事物1
    /// </summary>
    /// <returns>事物对象</returns>
    IDbTransaction BeginTransaction();
    /// <summary>
    /// 方法BeginTransaction
    /// 开始事物2
    /// </summary>
    /// <param name="il">事物隔离级别</param>
    /// <returns>事物对象</returns>
    IDbTransaction BeginTransaction(IsolationLevel il);
    /// <summary>
    /// 方法Commit
    /// 提交事物
    /// </summary>
    void Commit();
    /// <summary>
    /// 方法Rollback
    /// 回滚事物
    /// </summary>
    void Rollback();
    /// <summary>
    /// 方法ExecuteSQL
    /// 执行SQL语句或存储过程，返回受影响的行数
    /// </summary>
    /// <param name="strSQL">SQL语句或存储过程</param>
    /// <param name="parameters">参数</param>
    /// <returns>返回值,整型,int</returns>
    int ExecuteSQL(string strSQL, IDbDataParameter[] parameters = null);
    /// <summary>
    /// 方法ExecuteTransaction
    /// 开启一个事务执行带参数的SQL语句多遍
    /// </summary>
    /// <param name="strSQL">SQL语句,如：Insert into table1(userid,username) values(@userid,@username)</param>
    /// <param name="parameters">参数集,如：IDbDataParameter[] parameters = new OleDbParameter[] { new OleDbParameter("@userid", "10"), new OleDbParameter("@username", "testuser") };</param>
    /// <returns>返回一个整数，表示执行完该参数集的记忆体操作后所造成对后台数据库影响的行数,int</returns>
    int ExecuteTransaction(string strSQL, IDbDataParameter[] parameters = null);
    /// <summary>
    /// 方法ExecuteTransaction
    /// 开启一个事务执行带参数的SQL语句多遍
    /// </summary>
    /// <param name="strSQL">SQL语句,如：Insert into table1(userid,username) values(@userid,@username)</param>
    /// <param name="objParams">参数集,如：IList&lt;IDbDataParameter[]&gt; parameters = List&lt;IDbDataParameter[]&gt;{new O;p.，new O;p};，new OleDbParameter[] { new OleDbParameter("@userid", "10"), new OleDbParameter("@username", "testuser") }</param>
    /// <returns>返回一个整数，表示执行完该参数集的记忆体操作后所造成对后台数据库影响的行数,int</returns>
    int ExecuteTransaction(string strSQL, IList<IDbDataParameter[]> objParams);
    /// <summary>
    /// 方法ExecuteTransaction
    /// 开启一个事务执行多条SQL语句
    /// </summary>
    /// <param name="objParams">SQL语句,是List</param>
    /// <returns>返回一个整数，表示执行完该参数集的记忆体操作后所造成对后台数据库影响的行数,int</returns>
    int ExecuteTransaction(IList<string> objParams);
    /// <summary>
    /// 方法ExecuteTransaction
    /// 开启一个事务执行不同性质的带参数的SQL语句多遍
    /// </summary>
    /// <param name="objParams">SQL语句,如：Insert into table1(userid,username) values(@userid,@username)</param>
    /// <returns>返回一个整数，表示执行完该参数集的记忆体操作后所造成对后台数据库影响的行数,int</returns>
    int ExecuteTransaction(IDictionary<string, IList<IDbDataParameter[]>> objParams);
    /// <summary>
    /// 方法ExecuteReader
    /// 执行SQL语句或存储过程，返回DataReader
    /// </summary>
    /// <param name="strSQL">SQL语句或存储过程</param>
    /// <returns>返回值,IDataReader</returns>
    IDataReader ExecuteReader(string strSQL);
    /// <summary>
    /// 方法ExecuteDataSet
    /// 执行SQL语句或存储过程，返回DataSet
    /// </summary>
    /// <param name="strSQL">SQL语句或存储过程</param>
    /// <param name="strDataName">数据集名称,默认值为objDataSet</param>
    /// <returns>返回值,DataSet</returns>
    DataSet ExecuteDataSet(string strSQL, string strDataName = "objDataSet");
    /// <summary>
    /// 方法ExecuteDataSet
    /// 执行SQL语句或存储过程，返回DataSet
    /// </summary>
    /// <param name="strSQL">SQL语句或存储过程</param>
    /// <param name="parameters">参数</param>
    /// <param name="strDataName">数据集名称,默认值为objDataSet</param>
    /// <returns>返回值,DataSet</returns>
    DataSet ExecuteDataSet(string strSQL, IList<IDbDataParameter> parameters, string strDataName = "objDataSet");
    /// <summary>
    /// 方法CreateFile
    /// 生成空数据库文件
    /// </summary>
    /// <param name="dbfile">数据库文件全路径</param>
    /// <param name="category">数据库类型</param>
    void CreateFile(string dbfile, DbCategory category = DbCategory.SQLite);
    /// <summary>
    /// 方法IsTableExist
    /// 检查表是否存在
    /// </summary>
    /// <param name="tablename">表名</param>
    /// <returns>返回值,bool</returns>
    bool IsTableExist(string tablename);
    /// <summary>
    /// 方法IsColumnExist
    /// 检查列是否存在
    /// </summary>
    /// <param name="tablename">表名</param>
    /// <param name="columnname">列名</param>
    /// <returns>返回值,bool</returns>
    bool IsColumnExist(string tablename, string columnname);
    #endregion
  }
}
