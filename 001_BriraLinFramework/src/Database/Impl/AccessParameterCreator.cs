#region Usings

using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;

#endregion

namespace BriraLin.Framework.Database.Impl
{
    /// <summary>
    /// СОЗДАТЕЛЬ ПАРАМЕТРОВ ЗАПРОСОВ К БАЗЕ ACCESS
    /// </summary>
    [Export("Accdb", typeof(IDbParameterCreator)), Export("Mdb", typeof(IDbParameterCreator))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class AccessParameterCreator : IDbParameterCreator
    {
        #region Implementation of IDbParameterCreator

        /// <returns>
        /// пустой параметр запроса Jet OLEDB 4.0
        /// для Microsoft Access
        /// </returns>
        public IDbDataParameter GetParameter()
        {
            // The parameter is empty, so name, type and value must be set before use. OLE DB binds
            // parameters by position, not by name.
            return new OleDbParameter();
        }

        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <param name="value">Значение, передаваемое параметру</param>
        /// <returns>
        /// инициализированный параметр запроса Jet OLEDB 4.0
        /// для Microsoft Access
        /// </returns>
        public IDbDataParameter GetParameter(string parameterName, object value)
        {
            // The type is inferred from the value. With OLE DB, the order in which parameters are
            // added must match the order of the placeholders in the SQL text, whatever their names
            // are.
            return new OleDbParameter(parameterName, value);
        }

        /// <param name="dataType">
        /// Одно из значений OleDbTypeEnumeration. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса Jet OLEDB 4.0
        /// для Microsoft Access
        /// </returns>
        public IDbDataParameter GetParameter(int dataType, string parameterName)
        {
            // The int is cast straight to OleDbType without a check, so the caller must pass an
            // OleDbType value, not a DbType value. The two enums have different numbers for the
            // same type.
            return new OleDbParameter(parameterName, (OleDbType)dataType);
        }

        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <param name="size">Размер в байтах параметра запроса</param>
        /// <param name="dataType">
        /// Одно из значений OleDbTypeEnumeration. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <returns>
        /// инициализированный параметр запроса Jet OLEDB 4.0
        /// для Microsoft Access
        /// </returns>
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size)
        {
            // Size matters for variable-length types such as strings and binary data; the same
            // OleDbType rule applies to dataType.
            return new OleDbParameter(parameterName, (OleDbType)dataType, size);
        }

        /// <param name="sourceColumn">Исходная колонка базы данных, с которой связан параметр запроса</param>
        /// <param name="size">Размер в байтах параметра запроса</param>
        /// <param name="dataType">
        /// Одно из значений OleDbTypeEnumeration. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса Jet OLEDB 4.0
        /// для Microsoft Access
        /// </returns>
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size, string sourceColumn)
        {
            // The source column is used by the data adapter to take the value from a DataRow
            // during Update.
            return new OleDbParameter(parameterName, (OleDbType)dataType, size, sourceColumn);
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
        /// Одно из значений OleDbTypeEnumeration. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса Jet OLEDB 4.0
        /// для Microsoft Access
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
        {
            // This overload sets every property at once; isNullable sets the parameter's
            // IsNullable property.
            return new OleDbParameter(parameterName, (OleDbType)dataType, size, direction, isNullable, precision, scale, 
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
        /// Одно из значений OleDbTypeEnumeration. Данное перечисление определяет тип передаваемых параметров запроса.
        /// </param>
        /// <param name="parameterName">Имя параметра, используемое в запросе</param>
        /// <returns>
        /// инициализированный параметр запроса Jet OLEDB 4.0
        /// для Microsoft Access
        /// </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IDbDataParameter GetParameter(string parameterName, int dataType, int size, ParameterDirection direction, byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
        {
            // This variant sets sourceColumnNullMapping instead of isNullable; the adapter uses it
            // for generated commands that compare nulls.
            return new OleDbParameter(parameterName, (OleDbType)dataType, size, direction, precision, scale, 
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
