using System.Collections.Generic;
using System.Globalization;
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
                ProjectInfos[item.Code] = new ProjectInfoValue { Code = item.Code, Text = item.DefVal, ProjectInfoItem = item };
            }
        }

        /// <summary>
        /// The strata follow the layer spacing and the stratum layer thickness: stratum n (counted from
        /// 0 at the top) starts n layers and n spacings down. A value that is no number counts as 0.
        /// </summary>
        private void ModifyLayerValue(string infoName, string newValue)
        {
            double spacing = NumberOf(GetProjectInfoText(ProjInfoItemNames.ATTR_LAYERSPACE));
            double thickness = NumberOf(GetProjectInfoText(ProjInfoItemNames.ATTR_STIRRUP_LAYER_THICKNESS));
            foreach (var stratum in stratumItemDict.Values)
            {
                stratum.HeightOff = -stratum.StratumNo * (thickness + spacing);
            }
        }

        private static double NumberOf(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
