using System.Data;

namespace BriraLin.Framework.Database
{
  /// <summary>
  /// 类IDbClassCreator
  /// 数据库类创建器
  /// </summary>
  public interface IDbClassCreator
  {
    #region IDbClassCreator接口成员
    /// <summary>
    /// 属性DbCategory
    /// 数据库类别
    /// </summary>
    DbCategory DbCategory { get; }
    /// <summary>
    /// 属性ParameterCreator
    /// 数据库参数创建器
    /// </summary>
    IDbParameterCreator ParameterCreator { get; }
    /// <summary>
    /// 属性DbStructTableName
    /// 数据库结构名称，字符串类型，只读
    /// </summary>
    string DbStructTableName { get; }
    /// <summary>
    /// 方法GetConnection
    /// 获取连接1
    /// </summary>
    /// <param name="connectionStringBuilder">连接建立器</param>
    /// <returns>连接对象</returns>
    IDbConnection GetConnection(System.Data.Common.DbConnectionStringBuilder connectionStringBuilder);
    /// <summary>
    /// 方法GetConnection
    /// 获取连接2
    /// </summary>
    /// <param name="dbPath">数据库路径</param>
    /// <param name="userID">数据库访问用户名</param>
    /// <param name="password">数据库访问口令</param>
    /// <returns>连接对象</returns>
    IDbConnection GetConnection(string dbPath, string userID, string password);
    /// <summary>
    /// 方法GetConnectionStringBuilder
    /// 获取连接建立器
    /// </summary>
    /// <param name="dbPath">数据库路径</param>
    /// <param name="userID">数据库访问用户名</param>
    /// <param name="password">数据库访问口令</param>
    /// <returns>连接建立器</returns>
    System.Data.Common.DbConnectionStringBuilder GetConnectionStringBuilder(string dbPath, string userID, string password);
    /// <summary>
    /// 方法GetCommand
    /// 获取SQL语句执行器1
    /// </summary>
    /// <param name="sql">sql语句</param>
    /// <param name="connection">连接对象</param>
    /// <returns>SQL语句执行器</returns>
    System.Data.Common.DbCommand GetCommand(string sql, IDbConnection connection);
    /// <summary>
    /// 方法GetCommand
    /// 获取SQL语句执行器2
    /// </summary>
    /// <param name="sql">sql语句</param>
    /// <param name="connection">连接对象</param>
    /// <param name="transaction">事务对象</param>
    /// <returns>SQL语句执行器</returns>
    System.Data.Common.DbCommand GetCommand(string sql, IDbConnection connection, IDbTransaction transaction);
    /// <summary>
    /// 方法GetDataAdapter
    /// 获取数据桥接器
    /// </summary>
    /// <param name="cmdText">命令文本</param>
    /// <param name="connection">连接对象</param>
    /// <returns>数据桥接器</returns>
    System.Data.Common.DbDataAdapter GetDataAdapter(string cmdText, IDbConnection connection);
    /// <summary>
    /// 方法CreateFile
    /// 生成空数据库文件
    /// </summary>
    /// <param name="dbfile">数据库文件全路径</param>
    void CreateFile(string dbfile);
    /// <summary>
    /// 方法IsTableExist
    /// 连接的数据库中是否存在该表
    /// </summary>
    bool IsTableExist(IDbConnection connection, string tableName);
    /// <summary>
    /// 方法IsColumnExist
    /// 连接的数据库中该表是否存在该列
    /// </summary>
    bool IsColumnExist(IDbConnection connection, string tableName, string columnName);
    #endregion
  }
}
