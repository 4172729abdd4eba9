#region Usings

using System.ComponentModel.Composition;
using System.Data.Common;
using System.Data.OleDb;

#endregion

namespace BriraLin.Framework.Database.Impl
{
    /// <summary>
    /// ИНТЕРФЕЙС РАБОТЫ С БАЗОЙ ДАННЫХ ACCESS 2007 (ACCDB)
    /// </summary>
    [Export("Accdb", typeof(IDbClassCreator))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class AccdbClassCreator : AccessClassCreator
    {
        #region Implementation of IDbClassCreator

        /// <returns>категория СУБД</returns>
        public override DbCategory DbCategory
        {
            // This value is the key that matches the "Accdb" export name used for MEF lookup.
            get { return DbCategory.Accdb; }
        }

        /// <summary>
        /// получить строку соединения с данной БД
        /// </summary>
        /// <param name="dataSource">строка к файлу базы данных</param>
        /// <param name="user">имя пользователя id</param>
        /// <param name="password">пароль</param>
        /// <returns>объект <see cref="DbConnectionStringBuilder"/></returns>
        public override DbConnectionStringBuilder GetConnectionStringBuilder(string dataSource, string user, string password)
        { 
            // The ACE 12.0 provider is required for accdb files; user and password are ignored
            // here and added by the base class.
            return new OleDbConnectionStringBuilder { DataSource = dataSource, Provider = "Microsoft.ACE.OLEDB.12.0"};
        }
        
        #endregion
    }
}
