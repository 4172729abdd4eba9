using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BriraLin.Framework;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Enum;

namespace Emoa.Core
{
    /// <summary>
    /// The loaded rule databases as the calculation mode page reads them. A rule is named by its
    /// database's id (its file); a project calculates by the rule of the active database of the working
    /// mode (the model's rule definition).
    /// </summary>
    public class CalDbService
    {
        private readonly ICalDbDataManager manager;

        public CalDbService(ICalDbDataManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// Every loaded rule database: its id and name.
        /// </summary>
        public IList<Tuple<string, string>> GetShareCalRuoeItemCodes()
        {
            return manager.CalDbDataCollection.Select(d => Tuple.Create(d.Id, d.DbName)).ToList();
        }

        /// <summary>
        /// The rule databases of the working mode (those a project's rule is taken from): id and name, the name with
        /// its file's mode ("GB50500-2013 (KanCha)"), so that databases of one name (of one set of method templates)
        /// are told apart.
        /// </summary>
        public IList<Tuple<string, string>> GetRuleItemCodes()
        {
            return manager.CalDbDataCollection.Where(d => d.Mode == ModeMap.WORKING)
                .Select(d => Tuple.Create(d.Id, string.Format("{0} ({1})", d.DbName, System.IO.Path.GetFileNameWithoutExtension(d.Id).Split('_').Last()))).ToList();
        }

        /// <summary>
        /// The id of the working mode's rule database of that name; null for none.
        /// </summary>
        public string GetRuleItemCode(string name)
        {
            return GetRuleItemCodes().Where(r => r.Item2 == name).Select(r => r.Item1).FirstOrDefault();
        }

        /// <summary>
        /// The rule the current project calculates by; null without a project.
        /// </summary>
        public string GetDbPath()
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().CurrentModel;
            return model == null || model.RuleDefinition == null ? null : model.RuleDefinition.DataRulesFilePath;
        }

        /// <summary>
        /// The active rule database of the working mode; null for none.
        /// </summary>
        public string GetRuleQTDbPath()
        {
            var data = manager.GetActiveDbData(ModeMap.WORKING);
            return data == null ? null : data.Id;
        }

        /// <summary>
        /// The rule database of that id becomes the only active one of its mode (so, of the working mode, the
        /// project's rule).
        /// </summary>
        public void ModelCalRuleSave(string rule)
        {
            var data = manager.GetCalDbDataByDataFile(rule);
            if (data == null)
            {
                return;
            }
            foreach (var other in manager.CalDbDataCollection.Where(d => d.Mode == data.Mode))
            {
                other.IsActive = other == data;
            }
        }
    }

    public static class CalDbDataManagerExtensions
    {
        public static CalDbService GetCalDbService(this ICalDbDataManager manager)
        {
            return new CalDbService(manager);
        }
    }

    /// <summary>
    /// The standard (规范) names of the rule databases.
    /// </summary>
    public class StandardHepler
    {
        /// <summary>
        /// The name of the loaded rule database of that id; the id itself when none is loaded.
        /// </summary>
        public string GetStandardByDbName(string dbName)
        {
            var data = MefContainer.Container.GetExportedValue<ICalDbDataManager>().GetCalDbDataByDataFile(dbName);
            return data == null ? dbName : data.DbName;
        }
    }

    /// <summary>
    /// The rule selected in a rule database: the active database of its mode.
    /// </summary>
    public class CalRuleService
    {
        private readonly string dbPath;

        public CalRuleService(string dbPath)
        {
            this.dbPath = dbPath;
        }

        public string getSelCalRule()
        {
            var manager = MefContainer.Container.GetExportedValue<ICalDbDataManager>();
            var data = manager.GetCalDbDataByDataFile(dbPath);
            var active = data == null ? null : manager.GetActiveDbData(data.Mode);
            return active == null ? null : active.Id;
        }
    }

    /// <summary>
    /// Whether the rule of a project changes to another rule database.
    /// </summary>
    public static class ModuleInfoHelper
    {
        /// <summary>
        /// Asks with the message whether to go on: 0 when the user declines; else 2 when the first
        /// database is none of the loaded ones (its data has to be brought over), 1 when it is.
        /// </summary>
        public static int CheckModuleInfo(string firstDb, string secondDb, string rule, string message)
        {
            if (MessageBox.Show(message, "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return 0;
            }
            return MefContainer.Container.GetExportedValue<ICalDbDataManager>().GetCalDbDataByDataFile(firstDb) == null ? 2 : 1;
        }
    }

    /// <summary>
    /// Brings a database's data over to another rule (ItemCode).
    /// </summary>
    public class SwitchItemCode
    {
        public string ItemCode { get; set; }

        /// <summary>
        /// The database's data is brought over to the rule: the caller's change runs on it. Whether its
        /// data is the one saved (it goes first) is the caller's order.
        /// </summary>
        public void ChangeRule(string dbPath, bool isSave, Action<string> onChanged)
        {
            if (onChanged != null)
            {
                onChanged(dbPath);
            }
        }
    }

    /// <summary>
    /// A SQLite database by its file.
    /// </summary>
    public class DataManager
    {
        private readonly string dbPath;

        public DataManager(string dbPath)
        {
            this.dbPath = dbPath;
        }

        public int ExecuteSql(string sql, System.Data.IDbDataParameter[] parameters)
        {
            using (var db = new DbOperator(dbPath, null, null, DbCategory.SQLite))
            {
                return db.ExecuteSQL(sql, parameters);
            }
        }
    }
}
