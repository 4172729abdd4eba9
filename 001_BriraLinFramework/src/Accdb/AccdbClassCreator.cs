/*
 * Builds OLE DB connection strings for Access .accdb files through the ACE 12.0 provider. The
 * class is exported to MEF under the contract "Accdb" as an IDbClassCreator, and each import gets
 * a new instance. It reports DbCategory.Accdb, which DbOperator matches when it looks up a
 * creator. Connection, command and adapter creation come from DbClassCreatorBase.
 */
using System.Data.Common;
using BriraLin.Framework.Database;
using Providers;
using Prompt;

namespace Accdb
{
    /// <summary>
    /// Microsoft.Access
    /// </summary>
    [System.ComponentModel.Composition.Export("Accdb", typeof(IDbClassCreator)), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class AccdbClassCreator : DbClassCreatorBase
    {
        /// <summary>
        /// The ip argument is ignored, since an Access database is a file named by db; a null db
        /// becomes an empty Data Source.
        /// </summary>
        public override DbConnectionStringBuilder GetConnectionStringBuilder(string ip, string db, string account)
        {
            // A null or empty account writes an empty password and leaves out Persist Security
            // Info.
            if (string.IsNullOrEmpty(account))
            {
                return new DbConnectionStringBuilder()
                {
                    ["Provider"] = "Microsoft.ACE.OLEDB.12.0",
                    ["Data Source"] = db ?? string.Empty,
                    ["Jet OLEDB:Database Password"] = account ?? string.Empty
                };
            }
            else
            {
                return new DbConnectionStringBuilder()
                {
                    ["Provider"] = "Microsoft.ACE.OLEDB.12.0",
                    ["Persist Security Info"] = "False",
                    ["Data Source"] = db ?? string.Empty,
                    ["Jet OLEDB:Database Password"] = account
                };
            }
        }

        public AccdbClassCreator()
        {
            
        }
        public override DbCategory DbCategory
        {
            get
            {
                return DbCategory.Accdb;
            }
        }

    }
}
