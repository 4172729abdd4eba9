using System.Collections.Generic;
using System.Data;
using BriraLin.Framework.Database;

namespace BriraLin.RAC.IOServices
{
    /// <summary>
    /// The forms in which the IO services call the database operator: parameters listed one by one, and a
    /// command type (the statements run are always SQL text).
    /// </summary>
    internal static class DbOperatorExtensions
    {
        public static int ExecuteSQL(this IDbOperator dbOperator, string sql, params IDbDataParameter[] parameters)
        {
            return dbOperator.ExecuteSQL(sql, parameters);
        }

        public static DataSet ExecuteDataSet(this IDbOperator dbOperator, string sql, CommandType commandType)
        {
            return dbOperator.ExecuteDataSet(sql, "ds");
        }

        public static DataSet ExecuteDataSet(this IDbOperator dbOperator, string sql, IList<IDbDataParameter> parameters, CommandType commandType)
        {
            return dbOperator.ExecuteDataSet(sql, parameters, "ds");
        }
    }
}
