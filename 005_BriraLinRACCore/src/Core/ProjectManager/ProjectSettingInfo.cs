using System.Collections;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    /// <summary>
    /// What the project settings screens keep of the project while the add-in runs: the feature types
    /// chosen (of the wizard's feature page), the structure info tables the wizard shows (砼 and 砌体
    /// material rows) with the data sets they were imported from, and the material formula map.
    /// </summary>
    public class ProjectSettingInfo
    {
        public ProjectSettingInfo()
        {
            ProjectFeatureTypesList = new List<object>();
        }

        public IList ProjectFeatureTypesList { get; set; }

        public IList TclList { get; set; }

        public IList QtclList { get; set; }

        public IList sjjcs { get; set; }

        public object MaterialFormulaMap { get; set; }
    }
}
