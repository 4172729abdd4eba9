using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;
using Emoa.Core;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculatorMode.Models
{
    /// <summary>
    /// 项目信息: the project's name and the quota (定额) and bill (清单) rules shown on the calculation mode page.
    /// </summary>
    public class ProInfos
    {
        public string proName;

        /// <summary>
        /// The quota rule: the standard of the project's rule database (an entry of the page's RationList).
        /// </summary>
        public string ration
        {
            get { return new StandardHepler().GetStandardByDbName(Rules.GetDbPath()); }
        }

        /// <summary>
        /// The bill rule: the project's rule database's entry among the working mode's (the page's BillList).
        /// </summary>
        public string bill
        {
            get
            {
                var dbPath = Rules.GetDbPath();
                return Rules.GetRuleItemCodes().Where(r => r.Item1 == dbPath).Select(r => r.Item2).FirstOrDefault();
            }
        }

        private static CalDbService Rules
        {
            get { return MefContainer.Container.GetExportedValue<ICalDbDataManager>().GetCalDbService(); }
        }
    }
}
