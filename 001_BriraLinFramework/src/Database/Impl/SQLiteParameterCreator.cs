#region Usings

using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SQLite;

#endregion

namespace BriraLin.Framework.Database.Impl
{
    /// <summary>
    /// СОЗДАТЕЛЬ ПАРАМЕТРОВ ЗАПРОСОВ К БАЗЕ SQLITE
    /// </summary>
    [Export("SQLite", typeof(IDbParameterCreator))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SQLiteParameterCreator : IDbParameterCreator
    {
        #region Implementation of IDbParameterCreator

        /// <returns>
        /// пустой параметр запроса SQLiteParameter
        /// для SQLite
        /// </returns>
        public IDbDataParameter GetParameter()
        {
            // The parameter is empty; SQLite can bind by name, so the name must match the
            // placeholder in the SQL text.
            return new SQLiteParameter();
        }

        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <param name="value">Значение, передаваемое параметру</param>
        /// <returns>
        /// инициализированный параметр запроса SQLiteParameter
        /// для SQLite
        /// </returns>
        public IDbDataParameter GetParameter(string parameterName, object value)
        {
            // The type is inferred from the value; the name must match the placeholder in the SQL
            // text, including its prefix.
            return new SQLiteParameter(parameterName, value);
        }

        /// <param name="dataType">
        /// Одно из значений DbType. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса SQLiteParameter
        /// для SQLiteParameter
        /// </returns>
        public IDbDataParameter GetParameter(int dataType, string parameterName)
        {
            // The int is cast to DbType, not OleDbType. The same numbers mean different types in
            // the Access creator, so type codes cannot be shared between engines.
            return new SQLiteParameter(parameterName, (DbType)dataType);
        }

        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <param name="size">Размер в байтах параметра запроса</param>
        /// <param name="dataType">
        /// Одно из значений DbType. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <returns>
        /// инициализированный параметр запроса SQLiteParameter
        /// для SQLiteParameter
        /// </returns>
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size)
        {
            // SQLite does not enforce the declared length of a column; size here only affects the
            // parameter object.
            return new SQLiteParameter(parameterName, (DbType)dataType, size);
        }

        /// <param name="sourceColumn">Исходная колонка базы данных, с которой связан параметр запроса</param>
        /// <param name="size">Размер в байтах параметра запроса</param>
        /// <param name="dataType">
        /// Одно из значений DbType. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса SQLiteParameter
        /// для SQLiteParameter
        /// </returns>
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size, string sourceColumn)
        {
            // The source column is used by the data adapter to read the row value during Update.
            return new SQLiteParameter(parameterName, (DbType)dataType, size, sourceColumn);
        }

        /// <param name="sourceVersion">Версия DataRowVersion. По умолчанию используется Current</param>
        /// <param name="value">Значение, передаваемое параметру</param>
        /// <param name="sourceColumn">Исходная колонка базы данных, с которой связан параметр запроса</param>
        /// <param name="scale">
        /// Количество десятичных разрядов после запятой,
        /// используемых для определения дробной части значения параметра запроса
        /// </param>
        /// <param name="precision">
        /// Количество десятичных разрядов вправо от и включая десятичную запятую в значении параметра запроса
        /// </param>
        /// <param name="isNullable">
        /// Если значение равно true, то параметр может принимать пустое значение (null)
        /// </param>
        /// <param name="direction">
        /// Только для параметров запроса к хранимой процедуре определяет,
        /// является ли входным параметром, выходным параметром или и тем и другим
        /// (ParameterDirection.Input - входной, ParameterDirection.Output - выходной,
        /// ParameterDirection.InputOutput - входной и выходной)
        /// </param>
        /// <param name="size">Размер в байтах параметра запроса</param>
        /// <param name="dataType">
        /// Одно из значений DbType. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса SQLiteParameter
        /// для SQLiteParameter
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            // This overload sets all properties at once; dataType must be a DbType value.
            return new SQLiteParameter(parameterName, (DbType)dataType, size, direction, isNullable, precision, scale, 
                sourceColumn, sourceVersion, value);
        }

        /// <param name="sourceVersion">Версия DataRowVersion. По умолчанию используется Current</param>
        /// <param name="value">Значение, передаваемое параметру</param>
        /// <param name="sourceColumn">Исходная колонка базы данных, с которой связан параметр запроса</param>
        /// <param name="scale">
        /// Количество десятичных разрядов после запятой,
        /// используемых для определения дробной части значения параметра запроса
        /// </param>
        /// <param name="precision">
        /// Количество десятичных разрядов вправо от и включая десятичную запятую в значении параметра запроса
        /// </param>
        /// <param name="sourceColumnNullMapping">
        /// Если sourceColumnNullMapping равно true, то параметр может принимать пустое значение (null)
        /// </param>
        /// <param name="direction">
        /// Только для параметров запроса к хранимой процедуре определяет,
        /// является ли входным параметром, выходным параметром или и тем и другим
        /// (ParameterDirection.Input - входной, ParameterDirection.Output - выходной,
        /// ParameterDirection.InputOutput - входной и выходной)
        /// </param>
        /// <param name="size">Размер в байтах параметра запроса</param>
        /// <param name="dataType">
        /// Одно из значений DbType. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса SQLiteParameter
        /// для SQLiteParameter
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size, ParameterDirection direction, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
        {
            // This variant sets sourceColumnNullMapping instead of isNullable; the adapter uses it
            // for commands that compare nulls.
            return new SQLiteParameter(parameterName, (DbType)dataType, size, direction, precision, scale, 
                sourceColumn, sourceVersion, sourceColumnNullMapping, value);
        }

        /// <summary>
        /// The creator holds no resources of its own.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
