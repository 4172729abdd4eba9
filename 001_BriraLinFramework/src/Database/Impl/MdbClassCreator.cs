#region Usings

using System.ComponentModel.Composition;
using System.Data.Common;
using System.Data.OleDb;

#endregion

namespace BriraLin.Framework.Database.Impl
{
    /// <summary>
    /// ИНТЕРФЕЙС РАБОТЫ С БАЗОЙ ДАННЫХ ACCESS 2003 И РАНЕЕ (MDB)
    /// </summary>
    [Export("Mdb", typeof(IDbClassCreator))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class MdbClassCreator : AccessClassCreator
    {
        #region Implementation of IDbClassCreator

        /// <returns>категория СУБД</returns>
        public override DbCategory DbCategory
        {
            // This value is the key that matches the "Mdb" export name used for MEF lookup.
            get { return DbCategory.Mdb; }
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
            // Jet 4.0 reads only mdb files; user and password are ignored here and added by the
            // base class.
            return new OleDbConnectionStringBuilder { DataSource = dataSource, Provider = "Microsoft.Jet.OLEDB.4.0"};
        }
        
        #endregion
    }
}
