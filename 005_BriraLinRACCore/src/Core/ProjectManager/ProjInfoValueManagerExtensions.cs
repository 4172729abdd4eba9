using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    /// <summary>
    /// The project's strata as a group of numbered project information items (地质 地层, "DZ_ZC"): five items
    /// a stratum, its number added to each base: name 7000, diameter 6000, depth 6200, wet 6400 and rock 6500
    /// (the two last "是" or "否").
    /// </summary>
    public static class ProjInfoValueManagerExtensions
    {
        public const string StratumGroup = "DZ_ZC";

        /// <summary>
        /// The items of the group (the strata's, for the strata group; no other group is kept by number).
        /// </summary>
        public static IList<ProjectInfoItem> GetProjectInfoItems(this IProjInfoValueManager manager, string group)
        {
            var items = new List<ProjectInfoItem>();
            if (group != StratumGroup)
            {
                return items;
            }
            foreach (var stratum in manager.GetStratumItems())
            {
                items.Add(new ProjectInfoItem(7000 + stratum.StratumNo) { ProValue = stratum.Name });
                items.Add(new ProjectInfoItem(6000 + stratum.StratumNo) { ProValue = stratum.DiaHs });
                items.Add(new ProjectInfoItem(6200 + stratum.StratumNo) { ProValue = stratum.DeepHs });
                items.Add(new ProjectInfoItem(6400 + stratum.StratumNo) { ProValue = stratum.WetHs ? "是" : "否" });
                items.Add(new ProjectInfoItem(6500 + stratum.StratumNo) { ProValue = stratum.IsRock ? "是" : "否" });
            }
            return items;
        }

        /// <summary>
        /// Writes the strata group's items into the project's strata: each into the stratum of its number,
        /// a stratum the project has not yet made anew.
        /// </summary>
        public static void SetStratumInfoItems(this IProjInfoValueManager manager, IEnumerable<ProjectInfoItem> items)
        {
            foreach (var item in items)
            {
                int no = item.InfoCode % 100;
                var stratum = manager.GetStratumItems().FirstOrDefault(s => s.StratumNo == no);
                if (stratum == null)
                {
                    stratum = new StratumItem { Id = no, StratumNo = no };
                    manager.ModifyStratumItem(stratum);
                }
                switch (item.InfoCode - no)
                {
                    case 7000: stratum.Name = item.ProValue; break;
                    case 6000: stratum.DiaHs = item.ProValue; break;
                    case 6200: stratum.DeepHs = item.ProValue; break;
                    case 6400: stratum.WetHs = item.ProValue == "是"; break;
                    case 6500: stratum.IsRock = item.ProValue == "是"; break;
                }
            }
        }
    }
}
