using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.Impl.DataManager.ProjectManager
{
    /// <summary>
    /// 项目信息管理: the project's attribute values, one per attribute of the software's project attributes.
    /// </summary>
    public partial class ProjInfoValueManager
    {
        /// <summary>
        /// A new project's values are the attributes' default values, keyed by the attribute's code; the project
        /// data service then sets the stored ones.
        /// </summary>
        internal ProjInfoValueManager(IProjInfoManager projInfoManager)
            : this()
        {
            ProjInfoManager = projInfoManager;
            ProjectInfos = new Dictionary<string, ProjectInfoValue>();
            foreach (ProjectInfoItem item in projInfoManager.ProjAttrDict.Values)
            {
                ProjectInfos[item.Code] = new ProjectInfoValue { Code = item.Code, Text = item.DefVal };
            }
        }
    }
}
