/*
 * Builds OLE DB connection strings for Access .mdb files through the Jet 4.0 provider. The class
 * is exported to MEF under the contract "Mdb" as an IDbClassCreator, and each import gets a new
 * instance. It reports DbCategory.Mdb so that DbOperator can find it by category. All object
 * creation is inherited from DbClassCreatorBase.
 */
using System.Data.Common;
using BriraLin.Framework.Database;
using Providers;
using Prompt;

namespace Mdb
{
    /// <summary>
    /// Microsoft.Access
    /// </summary>
    [System.ComponentModel.Composition.Export("Mdb", typeof(IDbClassCreator)), System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    internal class MdbClassCreator : DbClassCreatorBase
    {
        /// <summary>
        /// The ip argument is ignored because the database is the file named by db; a null db
        /// yields an empty Data Source.
        /// </summary>
        public override DbConnectionStringBuilder GetConnectionStringBuilder(string ip, string db, string account)
        {
            // A null or empty account writes an empty password and leaves out Persist Security
            // Info.
            if (string.IsNullOrEmpty(account))
            {
                return new DbConnectionStringBuilder()
                {
                    ["Provider"] = "Microsoft.Jet.OLEDB.4.0",
                    ["Data Source"] = db ?? string.Empty,
                    ["Jet OLEDB:Database Password"] = account ?? string.Empty
                };
            }
            else
            {
                return new DbConnectionStringBuilder()
                {
                    ["Provider"] = "Microsoft.Jet.OLEDB.4.0",
                    ["Persist Security Info"] = "False",
                    ["Data Source"] = db ?? string.Empty,
                    ["Jet OLEDB:Database Password"] = account
                };
            }
        }

        public MdbClassCreator()
        {
            
        }
        public override DbCategory DbCategory
        {
            get
            {
                return DbCategory.Mdb;
            }
        }

    }
}
