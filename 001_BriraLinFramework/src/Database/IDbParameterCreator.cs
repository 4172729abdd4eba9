using System.Data;

namespace BriraLin.Framework.Database
{
    /// <summary>
    /// 类IDbParameterCreator
    /// 数据库参数创建器
    /// </summary>
    public interface IDbParameterCreator : System.IDisposable
    {
        #region IDbParameterCreator接口成员
        /// <summary>
        /// 方法GetParameter
        /// 获取参数
        /// </summary>
        /// <returns>返回参数类型的对象</returns>
        System.Data.IDbDataParameter GetParameter();
        /// <summary>
        /// 方法GetParameter
        /// 获取参数
        /// 自动推断类型
        /// </summary>
        /// <param name="name">请求参数名SQL语句或存储过程</param>
        /// <param name="value">参数值</param>
        /// <returns>返回参数类型的对象</returns>
        System.Data.IDbDataParameter GetParameter(string name, object value);
        /// <summary>
        /// 方法GetParameter
        /// 获取参数
        /// </summary>
        /// <param name="type">参数类型</param>
        /// <param name="name">请求参数名SQL语句或存储过程</param>
        /// <returns>返回参数类型的对象</returns>
        System.Data.IDbDataParameter GetParameter(int type, string name);
        /// <summary>
        /// 方法GetParameter
        /// 获取参数
        /// </summary>
        /// <param name="name">请求参数名SQL语句或存储过程</param>
        /// <param name="type">参数类型</param>
        /// <param name="size">规定参数值的最大长度，必须大于0</param>
        /// <returns>返回参数类型的对象</returns>
        System.Data.IDbDataParameter GetParameter(string name, int type, int size);
        /// <summary>
        /// 方法GetParameter
        /// 获取参数
        /// </summary>
        /// <param name="name">请求参数名SQL语句或存储过程</param>
        /// <param name="type">参数类型</param>
        /// <param name="size">规定参数值的最大长度，必须大于0</param>
        /// <param name="srcColumn">源列名</param>
        /// <returns>返回参数类型的对象</returns>
        System.Data.IDbDataParameter GetParameter(string name, int type, int size, string srcColumn);
        /// <summary>
        /// 方法GetParameter
        /// 获取参数
        /// </summary>
        /// <param name="name">请求参数名SQL语句或存储过程</param>
        /// <param name="value">参数值</param>
        /// <param name="size">规定参数值的最大长度，必须大于0</param>
        /// <returns>返回参数类型的对象</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Data.IDbDataParameter GetParameter(string name, int type, int size, ParameterDirection dir, bool nullable, byte precision, byte scale, string srcColumn, DataRowVersion DataRowVersion, 	 object value);
        /// <summary>
        /// 方法GetParameter
        /// 获取参数
        /// </summary>
        /// <param name="name">请求参数名SQL语句或存储过程</param>
        /// <param name="value">参数值</param>
        /// <param name="size">规定参数值的最大长度，必须大于0</param>
        /// <returns>返回参数类型的对象</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Data.IDbDataParameter GetParameter(string name, int type, int size, ParameterDirection dir, byte precision, byte scale, string srcColumn, DataRowVersion DataRowVersion, bool nullable, object value);
        #endregion
    }
}
