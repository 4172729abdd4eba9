/*
 * Keeps one lazily created set of ignored version and date-time pairs. The set is loaded from the
 * client's ignore file on first use and written back only when SaveIgnoreDatas is called, so
 * additions stay in memory until then.
 */
namespace BriraLin.RAC.UserInterfaces.UI.Activate.CheckUpdate
{
    using System.IO;

    using BriraLin.Framework.Utils;
    using BriraLin.RAC.Common;

    public class IgnoreManager
    {
        private static IgnoreManager ignoreManager;

        private IgnoreSet ignoreSet;

        private IgnoreManager()
        {
            this.ignoreSet = XmlUtils<IgnoreSet>.ImportFromXml(Environment.RacClientPath.IgnoreFilePath);
            // When the import returns null, an empty set is used so later calls never dereference
            // a null set.
            if (ignoreSet == null)
            {
                this.ignoreSet = new IgnoreSet();
            }
        }

        public static IgnoreManager Instance
        {
            get
            {
                if (ignoreManager == null)
                {
                    ignoreManager = new IgnoreManager();
                }

                return ignoreManager;
            }
        }

        public void AddIgnoreVersion(string version, string dateTime)
        {
            this.ignoreSet.AddIgnoreData(version, dateTime);
        }

        public void SaveIgnoreDatas()
        {
            // FileMode.Create replaces any existing file, so each save rewrites the whole set.
            XmlUtils<IgnoreSet>.ExportToXml(this.ignoreSet, Environment.RacClientPath.IgnoreFilePath, FileMode.Create);
        }

        public bool SearchInIgnoreDatas(string version, string dateTime)
        {
            // True only when one record matches both the version and the date-time.
            return this.ignoreSet.GetByVersionInfo(version, dateTime) == null ? false : true;
        }
    }
}
