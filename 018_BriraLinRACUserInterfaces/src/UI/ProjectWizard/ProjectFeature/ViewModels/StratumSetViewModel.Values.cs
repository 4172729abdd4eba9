using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.ProjectFeature.ViewModels
{
    /// <summary>
    /// The strata table's values to and from the project's strata (the numbered items of the strata group).
    /// </summary>
    public partial class StratumSetViewModel
    {
        /// <summary>
        /// The rows' values become the project's strata.
        /// </summary>
        private void SaveProjectInfoValue(IList<ProjectInfoItem> projectInfoItems)
        {
            _projInfoValueManager.SetStratumInfoItems(projectInfoItems);
        }

        /// <summary>
        /// The names the project keeps (of some strata only) replace the rows' default names.
        /// </summary>
        private void SetProjectInfoValue(IList<ProjectInfoItem> projectInfoItems)
        {
            foreach (var item in projectInfoItems.Where(x => x.InfoCode >= 7000 && x.InfoCode < 7005))
            {
                var row = StratumItems.OfType<StratumItemViewModel>().FirstOrDefault(x => x.Id == item.InfoCode - 7000);
                if (row != null)
                {
                    row.Name = item.ProValue;
                }
            }
        }
    }
}
